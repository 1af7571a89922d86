using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnSystemWentOnlineListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOnlineListenerInvoker")]
		public interface IOnSystemWentOnlineListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnSystemWentOnlineListener']/method[@name='onSystemWentOnline' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onSystemWentOnline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOnlineListenerInvoker, AndroidDataManSDK.V2")]
			void OnSystemWentOnline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
