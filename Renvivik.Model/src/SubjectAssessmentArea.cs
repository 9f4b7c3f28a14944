/*
 * Plain settings record for one assessment area, with no behaviour. Every member is a public
 * auto-property that outside code fills and reads.
 */
using System;

namespace Renvivik.Model
{
    public class SubjectAssessmentArea
    {
        public string FileType { get; set; }

        /// <summary>
        /// FileYear, FileSemester, AreaSeq and OverallSeq are 16-bit shorts. They hold at most
        /// 32767 and default to 0 when unset.
        /// </summary>
        public short FileYear { get; set; }

        public short FileSemester { get; set; }

        public string ClassCampus { get; set; }
        
        public string AssessmentCode { get; set; }

        public short AreaSeq { get; set; }

        public bool UnderlayFollowingAreaFlag { get; set; }

        public bool OverallFlag { get; set; }

        public short OverallSeq { get; set; }

        public bool ResultEntryFlag { get; set; }

        public bool ResultPrintFlag { get; set; }
        
        public bool CalculatedFieldFlag { get; set; }

        /// <summary>
        /// MarkOutOf is a non-nullable int, so an unset value reads as 0.
        /// </summary>
        public int MarkOutOf { get; set; }

        public string ResultType { get; set; }

        /// <summary>
        /// SummariseToSeq is nullable, unlike OverallSeq, so no target can be told apart from a
        /// target of 0.
        /// </summary>
        public Int16? SummariseToSeq { get; set; }

        public bool AreaBlockEndFlag { get; set; }

        public bool AutoPickFlag { get; set; }
        
        public string HdgAbbrev1 { get; set; }
        
        public string HdgAbbrev2 { get; set; }
        
        public string Heading { get; set; }

        public string Overview { get; set; }

        public Int32 SubjectAssessmentAreaGUID { get; set; }

        public string ResultGroup { get; set; }

        public int ExternalLinkSeq { get; set; }

        public string DefaultResultClassification { get; set; }

        /// <summary>
        /// WeightingFactor is a non-nullable decimal and defaults to 0 when unset.
        /// </summary>
        public decimal WeightingFactor { get; set; }

        public string ProviderCode { get; set; }
        
        public string ContextCode { get; set; }

        /// <summary>
        /// ResultMin through ResultStandardDeviation are nullable decimals, so missing statistics
        /// stay null instead of becoming 0.
        /// </summary>
        public decimal? ResultMin { get; set; }

        public decimal? ResultMax { get; set; }

        public decimal? ResultAverage { get; set; }

        public decimal? ResultVariance { get; set; }

        public decimal? ResultStandardDeviation { get; set; }

        public string ResultCalculationFormula { get; set; }

        public int? SubjectAssessmentsSeq { get; set; }

        /// <summary>
        /// A nullable byte, so the decimal places range from 0 to 255 or are null.
        /// </summary>
        public byte? ResultCalculationDecimalPlaces { get; set; }

        public bool ResultCalculationDecimalPlacesFixedFlag { get; set; }

        public bool ResultCalculationDecimalPlacesTruncateFlag { get; set; }

        public string SynergyMeaning { get; set; }

        public bool ResultGroupLockedFlag { get; set; }

        public bool IsAreaMarkbookSummarisedFlag { get; set; }

        public bool IsAreaSummarisedFlag { get; set; }
    }
}
