namespace QUATAVIO.WebControls
{
    /// <summary>
    /// A value handed to client script as JSON (e.g. a grid command button's ParamObjects attribute).
    /// </summary>
    public class QUATAVIOClientResponseObject<T>
    {
        public QUATAVIOClientResponseObject() { }
        public QUATAVIOClientResponseObject(T aData) { Data = aData; }
        public T Data { get; set; }
    }
}
