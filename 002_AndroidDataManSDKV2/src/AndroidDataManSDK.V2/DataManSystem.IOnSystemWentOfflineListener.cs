using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnSystemWentOfflineListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOfflineListenerInvoker")]
		public interface IOnSystemWentOfflineListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnSystemWentOfflineListener']/method[@name='onSystemWentOffline' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onSystemWentOffline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOfflineListenerInvoker, AndroidDataManSDK.V2")]
			void OnSystemWentOffline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
