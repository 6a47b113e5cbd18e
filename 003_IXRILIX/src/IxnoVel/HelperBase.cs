/*
 * Gives derived helpers typed access to module tags through the tag interface of
 * AOPHelper.Module5, and rethrows any failure as PRIVADORInvalidOperationException naming the tag.
 * Engineering units are read and written through the extended properties of the first connection,
 * in index order, that has an extended-property interface for the chosen side. CIPObject comes
 * from the m_PrimaryModule field instead. After an apply it raises a units refresh event, and it
 * can turn an image into a PNG data URI.
 */
using TELVEVIO.PRIVADOR.Helper.AOPCore.Common;
using System;
using TELVEVIO.PRIVADOR.Helper.AOPCore;
using TELVEVIO.PRIVADOR.Common.Logging;
using TELVEVIO.PRIVADOR.Common.Exception;
using TELVEVIO.PRIVADOR.Common;
using TELVEVIO.PRIVADOR.Common.PopupMessage;
using TELVEVIO.PRIVADOR.Conversion.Helper.Garvelia.Model;
using System.Threading.Tasks;
using Interop.ModuleServicesInterfaces;
using System.Drawing;
using System.IO;

namespace TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel
{
	public class HelperBase : BaseHelper
	{

		#region Static factors
		protected static readonly Logger m_logger = Logger.GetLogger(typeof(HelperBase));
		public static readonly Logger Logger = Logger.GetLogger(typeof(HelperBase));
		#endregion

		#region Class member factors
		public AopPrimaryModule m_PrimaryModule;
		#endregion

		#region Class properties

		public virtual Interop.PSCIPObjectExtensions.ICIPObject CIPObject
		{
			get
			{
				// This is null when m_PrimaryModule is null or when its Module5 does not implement
				// ICIPObject, because of the null-conditional access and the as cast.
				return m_PrimaryModule?.Module5 as Interop.PSCIPObjectExtensions.ICIPObject;
			}
		}
		public ITag M5ITag
        {
			get
            {
				return Module5.ConfigTagInterface;
            }
        }
		public IModule5 Module5
        {
			get
            {
				return AOPHelper.Module5;
            }
        }
		#endregion
		#region Class member function
		public virtual Interop.ModuleServicesInterfaces.IConnection GetConnection(int index)
		{
			return Module5.ConnectionInterface[index];
		}
		public virtual Interop.ModuleServicesInterfaces.ITagExtProperty GetTagExtProperty(Interop.ModuleServicesInterfaces.IConnection connection, bool isInput)
		{
			return (Interop.ModuleServicesInterfaces.ITagExtProperty)(isInput ? connection.InputTagInterface : connection.OutputTagInterface);
		}
		/// <summary>
		/// Walks connections from index 0 and returns an empty string once GetConnection returns
		/// null. The first connection with a non-null extended-property interface decides the
		/// result, even if it holds no units for name. For example, if connection 0 has no such
		/// interface and connection 1 has one, only connection 1 is queried.
		/// </summary>
		public virtual string GetTagExtEngUnits(string name, bool bInput)
		{
			int i = 0;
			while (true)
			{
				var connection = GetConnection(i);
				if (connection == null)
				{
					return "";
				}
				var tagExt = GetTagExtProperty(connection, bInput);
				if (tagExt != null)
				{
					return (string)tagExt.GetTagExtendedProperty(Interop.ModuleServicesInterfaces.TagExtProperty.TAGEXT_ENG_UNITS, name);
				}
				i++;
			}
		}
		public virtual async void ShowMessage(string msg)
		{
			// Sends a warning dialog for the current session. Because the method is async void,
			// callers cannot await the dialog or catch its exceptions.
			var popup = new RequestOk(Session.SessionId, GarveliaAnalogResource.MessageTitleWarning, msg, "warn", string.Empty);
			await Session.SendDialogRequest(popup);
		}
		/// <summary>
		/// Uses the same scan as GetTagExtEngUnits, so it writes to the connection that reads
		/// answer from. With no connections it does nothing.
		/// </summary>
		public virtual void SetTagExtEngUnits(string name, bool bInput, string newValue)
		{
			int i = 0;
			while (true)
			{
				var connection = GetConnection(i);
				if (connection == null)
				{
					return;
				}
				var tagExt = GetTagExtProperty(connection, bInput);
				if (tagExt != null)
				{
					tagExt.SetTagExtendedProperty(Interop.ModuleServicesInterfaces.TagExtProperty.TAGEXT_ENG_UNITS, name, newValue);
					return;
				}
				i++;
			}
		}
		public virtual dynamic GetValue(string name)
		{
			try
			{
				// A failure is rethrown with the tag name in the message, and the original
				// exception is kept as the inner exception.
				return M5ITag.get_Value(name);
			}
			catch (System.Exception ex)
			{
				throw new PRIVADORInvalidOperationException($"Get sevice tag value[{name}] failed.", ex);
			}
		}
		public virtual void SetValue(string name, object value)
		{
			try
			{
				M5ITag.set_Value(name, value);
			}
			catch (System.Exception ex)
			{
				throw new PRIVADORInvalidOperationException($"Get sevice tag set[{name}={value}] failed.", ex);
			}
		}
		public virtual int GetEnumValue(string name)
		{
			try
			{
				return M5ITag.get_EnumValue(name);
			}
			catch (System.Exception ex)
			{
				throw new PRIVADORInvalidOperationException($"Get sevice tag enumvalue[{name}] failed.", ex);
			}
		}
		public virtual void SetEnumValue(string name, int value)
		{
			try
			{
				M5ITag.set_EnumValue(name, value);
			}
			catch (System.Exception ex)
			{
				throw new PRIVADORInvalidOperationException($"Get sevice tag enumset[{name}={value.ToString()}] failed.", ex);
			}
		}
		public virtual string[] GetEnumStrings(string name)
		{
			try
			{
				return M5ITag.get_EnumStrings(name);
			}
			catch (System.Exception ex)
			{
				throw new PRIVADORInvalidOperationException($"Get sevice tag enumstrings[{name}] failed.", ex);
			}
		}
		#endregion
		#region Async call function
		/// <summary>
		/// Method called before add base helper data.
		/// </summary>
		protected override Task<bool> OnPreApply()
		{
			return base.OnPreApply();
		}
        protected override void OnPostApply()
        {
			// Raised after every apply, and the base OnPostApply is not called.
			SendEvent("ApplyClick_RefreshUnits");
        }
		#endregion
		#region
		protected string GetBase64FromImage(Image img)
		{
			string strbase64 = "";
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					byte[] bt = new byte[ms.Length];
					ms.Position = 0;
					ms.Read(bt, 0, (int)ms.Length);
					ms.Close();
					strbase64 = Convert.ToBase64String(bt);
				}
			}
			catch (System.Exception)
			{
				// After a failure the error is logged and execution falls through, so callers
				// still get the data URI prefix with an empty payload.
				m_logger.Error("Something wrong when convert to base64!");
			}
			return "data:image/png;base64," + strbase64;
		}
		#endregion
	}
}
