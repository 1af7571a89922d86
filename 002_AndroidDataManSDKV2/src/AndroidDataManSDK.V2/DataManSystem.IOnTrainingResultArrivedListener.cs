using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnTrainingResultArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnTrainingResultArrivedListenerInvoker")]
		public interface IOnTrainingResultArrivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnTrainingResultArrivedListener']/method[@name='onTrainingResultArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
			[Register ("onTrainingResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnTrainingResultArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnTrainingResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1);

		}

	}
}
