/*
 * Groups one customer, order and card, each created with the request. The references are
 * read-only, while their properties can still be set.
 */
namespace Renvivik.Model.Qvalent
{
    public class TRequest
    {
        readonly TCustomer _Customer = new TCustomer();
        public TCustomer Customer { get { return _Customer; } }

        readonly TOrder _Order = new TOrder();
        public TOrder Order { get { return _Order; } }

        readonly TCard _Card = new TCard();
        public TCard Card { get { return _Card; } }

    }
}
