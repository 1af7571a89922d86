using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnResponseReceivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnResponseReceivedListenerInvoker")]
		public interface IOnResponseReceivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnResponseReceivedListener']/method[@name='onResponseReceived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='com.cognex.dataman.sdk.DmccResponse']]"
			[Register ("onResponseReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/DmccResponse;)V", "GetOnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnResponseReceivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.DmccResponse p1);

		}

	}
}
