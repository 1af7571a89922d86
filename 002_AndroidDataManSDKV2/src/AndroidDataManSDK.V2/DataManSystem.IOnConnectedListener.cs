using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnConnectedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectedListenerInvoker")]
		public interface IOnConnectedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnConnectedListener']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnConnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectedListenerInvoker, AndroidDataManSDK.V2")]
			void OnConnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
