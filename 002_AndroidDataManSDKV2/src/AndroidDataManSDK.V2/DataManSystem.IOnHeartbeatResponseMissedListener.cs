using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnHeartbeatResponseMissedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnHeartbeatResponseMissedListenerInvoker")]
		public interface IOnHeartbeatResponseMissedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnHeartbeatResponseMissedListener']/method[@name='onHeartbeatResponseMissed' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onHeartbeatResponseMissed", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnHeartbeatResponseMissedListenerInvoker, AndroidDataManSDK.V2")]
			void OnHeartbeatResponseMissed (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
