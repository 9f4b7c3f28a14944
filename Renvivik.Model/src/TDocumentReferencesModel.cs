/*
 * Holds one document reference as four settable values. Only ExtraID has an explicit backing
 * field, which starts at zero.
 */
namespace Renvivik.Model
{
    public class TDocumentReferencesModel
    {
        private int _ExtraID = 0;
        public int tDocumentsSeq { get; set; }
        public string RelatedSeqModuleCode { get; set; }
        public int RelatedSeq { get; set; }
        public int ExtraID
        {
            get { return _ExtraID; }
            set { _ExtraID = value; }
        }
    }
}
