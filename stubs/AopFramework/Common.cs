// Stand-ins for the host's common library (logging, its exception, its pop-up messages), which
// can't be had here.
using System;

namespace TELVEVIO.PRIVADOR.Common.Logging
{
    public class Logger
    {
        readonly string name;

        Logger(string name)
        {
            this.name = name;
        }

        public static Logger GetLogger(Type type)
        {
            return new Logger(type.FullName);
        }

        public void Error(string message)
        {
            Console.Error.WriteLine("ERROR " + name + ": " + message);
        }
    }
}

namespace TELVEVIO.PRIVADOR.Common.Exception
{
    public class PRIVADORInvalidOperationException : InvalidOperationException
    {
        public PRIVADORInvalidOperationException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace TELVEVIO.PRIVADOR.Common.PopupMessage
{
    /// <summary>A dialog with an OK button that the page shows.</summary>
    public class RequestOk
    {
        public RequestOk(string sessionId, string title, string message, string icon, string details)
        {
            SessionId = sessionId;
            Title = title;
            Message = message;
            Icon = icon;
            Details = details;
        }

        public string SessionId { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string Icon { get; private set; }
        public string Details { get; private set; }
    }
}
