namespace Torbero.Diagnostics.Logging
{
    /// <summary>
    /// Logger handed in by the caller of the authorization and roster helpers.
    /// </summary>
    public interface ILogger
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message, System.Exception ex);
    }
}
