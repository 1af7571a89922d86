using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlStatisticsArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlStatisticsArrivedListenerInvoker")]
		public interface IOnXmlStatisticsArrivedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlStatisticsArrivedListener']/method[@name='onXmlStatisticsArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
			[Register ("onXmlStatisticsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlStatisticsArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1);
		}
	}
}
