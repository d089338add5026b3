// Stand-in for System.Windows.Forms.AxHost, the host of an ActiveX control. Mono's AxHost cannot be
// used (its ContainingControl setter throws, and so does creating its handle) and there is no COM
// here, so this host, compiled beside the code that names it, takes its place. It holds only what
// AxFolderPicker and the forms' designer code use. Where COM would create the control for the CLSID,
// it creates the managed class that carries that CLSID as its Guid.
namespace System.Windows.Forms
{
	using System.ComponentModel;

	public abstract class AxHost : Control, ISupportInitialize
	{
		private readonly Guid clsid;
		private object instance;

		protected AxHost(string clsid)
		{
			this.clsid = new Guid(clsid);
		}

		public ContainerControl ContainingControl { get; set; }

		public State OcxState { get; set; }

		public void BeginInit()
		{
		}

		/// <summary>
		/// Creates the control once its properties are set, then lets the wrapper attach its
		/// interfaces and its event sink.
		/// </summary>
		public void EndInit()
		{
			if (instance != null)
				return;
			instance = Activator.CreateInstance(FindClass());
			AttachInterfaces();
			CreateSink();
		}

		/// <summary>
		/// The class registered for the CLSID: here, the one in the program that carries it as
		/// its Guid and is not a COM import.
		/// </summary>
		private Type FindClass()
		{
			foreach (Type type in GetType().Assembly.GetTypes())
			{
				if (type.IsClass && !type.IsAbstract && !type.IsImport && type.GUID == clsid)
					return type;
			}
			throw new System.Runtime.InteropServices.COMException("Class not registered: {" + clsid + "}");
		}

		public object GetOcx()
		{
			return instance;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && instance != null)
			{
				DetachSink();
				instance = null;
			}
			base.Dispose(disposing);
		}

		[AttributeUsage(AttributeTargets.Class)]
		public sealed class ClsidAttribute : Attribute
		{
			private readonly string val;

			public ClsidAttribute(string clsid)
			{
				val = clsid;
			}

			public string Value { get { return val; } }
		}

		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		public class InvalidActiveXStateException : Exception
		{
			public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
				: base(kind + " " + name + ": the ActiveX control is not created")
			{
			}
		}

		/// <summary>
		/// Connects an event sink to a control for one event interface, which the sink must
		/// implement.
		/// </summary>
		public class ConnectionPointCookie
		{
			public ConnectionPointCookie(object source, object sink, Type eventInterface)
			{
				if (!eventInterface.IsInstanceOfType(sink))
					throw new InvalidCastException("The sink does not implement " + eventInterface.FullName);
			}

			/// <summary>
			/// The stand-in control raises no events, so there is nothing to disconnect.
			/// </summary>
			public void Disconnect()
			{
			}
		}

		/// <summary>
		/// A control's persisted state; the forms' resources hold none.
		/// </summary>
		[Serializable]
		public class State
		{
		}
	}
}
