using System.Net;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Answer of an API call. Success is false on an error status and on a failed connection;
    /// Error is set only when the server sent its error object.
    /// </summary>
    public class Response<T>
    {
        public bool Success { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public T Data { get; set; }

        public Error Error { get; set; }
    }

    /// <summary>
    /// The server's error object, e.g. {"Message": "ERROR_LoginFailed"}.
    /// </summary>
    public class Error
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Answer of calls that return no data.
    /// </summary>
    public class CommonResponse
    {
    }
}
