/*
 * Adapts the Java onXmlStatisticsArrived callback into a .NET event. A Java-visible implementor
 * object receives each call and wraps its two arguments in XmlStatisticsArrivedEventArgs. It then
 * raises one EventHandler field with the sender object given at construction.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		/// <summary>
		/// Holds the two callback arguments unchanged; they are read-only after construction.
		/// </summary>
		public class XmlStatisticsArrivedEventArgs : global::System.EventArgs {
			public XmlStatisticsArrivedEventArgs (DataManSystem p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			DataManSystem p0;
			public DataManSystem P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlStatisticsArrivedListenerImplementor")]
		internal sealed class IOnXmlStatisticsArrivedListenerImplementor : global::Java.Lang.Object, IOnXmlStatisticsArrivedListener {
			object sender;

			public EventHandler<XmlStatisticsArrivedEventArgs> Handler;

			/// <summary>
			/// StartCreateInstance allocates the Java peer and FinishCreateInstance runs its "()V"
			/// constructor on that handle, so both calls must stay paired and in this order.
			/// </summary>
			public IOnXmlStatisticsArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlStatisticsArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public void OnXmlStatisticsArrived (DataManSystem p0, string p1)
			{
				// Reading the field once lets a concurrent removal of the handler not turn the
				// null-checked value into null before the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new XmlStatisticsArrivedEventArgs (p0, p1));
			}

			/// <summary>
			/// True when no handler is attached.
			/// </summary>
			internal static bool __IsEmpty (IOnXmlStatisticsArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
