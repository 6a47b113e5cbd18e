// Stand-in for the add-on profile framework of the controller programming software (the host),
// which can't be had here: the base of a module's helpers, which the host creates for the module
// being configured, binds to it and to the page's session, and whose methods the page calls by name.
using System.Collections.Generic;
using System.Threading.Tasks;
using Interop.ModuleServicesInterfaces;
using TELVEVIO.PRIVADOR.Common.PopupMessage;

namespace TELVEVIO.PRIVADOR.Helper.AOPCore
{
    public class AopHelper
    {
        public IModule5 Module5 { get; set; }
    }

    /// <summary>The page's session: the dialogs it was asked to show are kept.</summary>
    public class AopSession
    {
        public string SessionId { get; set; }
        public List<RequestOk> DialogRequests { get; } = new List<RequestOk>();

        public Task SendDialogRequest(RequestOk request)
        {
            DialogRequests.Add(request);
            return Task.CompletedTask;
        }
    }

    public class BaseHelper
    {
        public AopHelper AOPHelper { get; set; }
        public AopSession Session { get; set; }
        /// <summary>The events sent to the page.</summary>
        public List<string> SentEvents { get; } = new List<string>();

        public void SendEvent(string eventName)
        {
            SentEvents.Add(eventName);
        }

        protected virtual Task<bool> OnPreApply()
        {
            return Task.FromResult(true);
        }

        protected virtual void OnPostApply()
        {
        }

        /// <summary>What the framework runs when the page's changes are applied.</summary>
        public async Task<bool> Apply()
        {
            if (!await OnPreApply())
            {
                return false;
            }
            OnPostApply();
            return true;
        }
    }
}

namespace TELVEVIO.PRIVADOR.Helper.AOPCore.Common
{
    public class AopPrimaryModule
    {
        public IModule5 Module5 { get; set; }
    }
}
