/*
 * Generic contract pairing a row number with a result of type T.
 */
namespace Renvivik.Model.APIClient
{
    public interface ResponseModel<T>
    {
        int RowNum { get; set; }

        T Result { get; set; }
    }
}
