namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// Application exception that wraps the failure it was raised for
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
