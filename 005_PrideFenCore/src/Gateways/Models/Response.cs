namespace PrideFen.Core.Gateways.Models
{
    /// <summary>
    /// Base of the gateway results: built either with the payload or with the failure.
    /// </summary>
    public abstract class Response<T> : IResponse<T>
    {
        public T Data { get; set; }

        public Exceptions.Error Error { get; set; }

        protected Response()
        {
        }

        protected Response(T pData)
        {
            Data = pData;
        }

        protected Response(Exceptions.Error pError)
        {
            Error = pError;
        }
    }
}
