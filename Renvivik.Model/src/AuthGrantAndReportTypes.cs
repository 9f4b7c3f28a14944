namespace Renvivik.Model
{
    /// <summary>
    /// How a token was granted (OAuth 2 grant type).
    /// </summary>
    public enum GrantType
    {
        password,
        client_credentials,
        refresh_token,
    }

    /// <summary>
    /// What an SSRS path names: a report or a folder of reports.
    /// </summary>
    public enum ReportType
    {
        Report,
        Folder,
    }
}
