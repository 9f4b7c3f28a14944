/*
 * Holds a read-only ID, code and description that change only through Set. The fields start as 0
 * and empty strings, and the one-argument Set resets the code and description to empty.
 */
namespace Renvivik.Model
{
    public class MaintModel
    {
        private int _seqOrID;
        private string _code = string.Empty;
        private string _description = string.Empty;

        public int SeqOrID { get => _seqOrID; }

        public string Code { get => _code; }

        public string Description { get => _description; }

        public void Set(int seqOrID)
        {
            Set(seqOrID, string.Empty, string.Empty);
        }

        public void Set(int seqOrID, string code, string description)
        {
            _seqOrID = seqOrID;
            _code = code;
            _description = description;
        }

    }
}
