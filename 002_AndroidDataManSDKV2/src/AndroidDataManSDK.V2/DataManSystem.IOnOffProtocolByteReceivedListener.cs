using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnOffProtocolByteReceivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnOffProtocolByteReceivedListenerInvoker")]
		public interface IOnOffProtocolByteReceivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnOffProtocolByteReceivedListener']/method[@name='onOffProtocolByteReceived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='byte']]"
			[Register ("onOffProtocolByteReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;B)V", "GetOnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_BHandler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnOffProtocolByteReceivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1);
		}

	}
}
