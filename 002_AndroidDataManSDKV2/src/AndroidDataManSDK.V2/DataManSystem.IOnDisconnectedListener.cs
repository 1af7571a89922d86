using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnDisconnectedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnDisconnectedListenerInvoker")]
		public interface IOnDisconnectedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnDisconnectedListener']/method[@name='onDisconnected' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnDisconnectedListenerInvoker, AndroidDataManSDK.V2")]
			void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
