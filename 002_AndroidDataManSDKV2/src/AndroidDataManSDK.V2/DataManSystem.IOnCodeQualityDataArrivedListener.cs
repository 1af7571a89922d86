using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnCodeQualityDataArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnCodeQualityDataArrivedListenerInvoker")]
		public interface IOnCodeQualityDataArrivedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnCodeQualityDataArrivedListener']/method[@name='onCodeQualityDataArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
			[Register ("onCodeQualityDataArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnCodeQualityDataArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnCodeQualityDataArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1);
		}
	}
}
