namespace Renvivik.Interface
{
    // Interfaces the model classes carry; nothing reaches their members through the interface.

    /// <summary>A SAML 2.0 message (request or response).</summary>
    public interface ISaml2Message
    {
    }

    /// <summary>Release deployment details.</summary>
    public interface IOctopusInfo
    {
    }

    /// <summary>A scheduled report run.</summary>
    public interface IConfigReportSchedule
    {
    }

    /// <summary>A report that can be sent by email.</summary>
    public interface IConfigReportDeliverableByEmail
    {
    }

    /// <summary>A donation or voluntary contribution transaction.</summary>
    public interface IDonationTransactionProperties
    {
    }

    /// <summary>Search criteria kept in the session.</summary>
    public interface IAbsenceEventsSearchCriteriaModel
    {
    }

    public interface IBookingAvailabilitySearchCriteriaModel
    {
    }

    public interface IBookingCalendarSearchCriteriaModel
    {
    }

    /// <summary>A tab of a resource (page) shown to a user.</summary>
    public interface ISpsConfigResourceUserTabs
    {
    }

    /// <summary>A year and semester of the school calendar.</summary>
    public interface ISpsFileSemester
    {
        bool SystemCurrentFlag { get; }
    }

    public interface IFileSemesters
    {
    }

    /// <summary>A user of the system (configUsers).</summary>
    public interface IConfigUsers
    {
    }
}
