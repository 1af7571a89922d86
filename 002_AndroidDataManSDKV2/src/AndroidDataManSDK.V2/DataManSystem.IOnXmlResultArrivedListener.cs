/*
 * Adapts the Java onXmlResultArrived callback into a .NET event. A Java-visible implementor object
 * receives each call and wraps its three arguments in XmlResultArrivedEventArgs. It then raises a
 * single EventHandler field, using the sender object fixed at construction.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		/// <summary>
		/// Holds the three callback arguments unchanged; they are read-only after construction.
		/// </summary>
		public class XmlResultArrivedEventArgs : global::System.EventArgs {
			public XmlResultArrivedEventArgs (DataManSystem p0, int p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			DataManSystem p0;
			public DataManSystem P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlResultArrivedListenerImplementor")]
		internal sealed class IOnXmlResultArrivedListenerImplementor : global::Java.Lang.Object, IOnXmlResultArrivedListener {
			object sender;

			public EventHandler<XmlResultArrivedEventArgs> Handler;

			/// <summary>
			/// StartCreateInstance allocates the Java peer. FinishCreateInstance then runs its
			/// no-argument "()V" constructor on the same handle, so both calls must stay paired and
			/// in this order.
			/// </summary>
			public IOnXmlResultArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlResultArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public void OnXmlResultArrived (DataManSystem p0, int p1, string p2)
			{
				// Copying to a local means a handler cleared on another thread between the null
				// check and the call cannot cause a null call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new XmlResultArrivedEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// True when nothing is attached, meaning this implementor currently forwards no calls.
			/// </summary>
			internal static bool __IsEmpty (IOnXmlResultArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
