using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnReadStringArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnReadStringArrivedListenerInvoker")]
		public interface IOnReadStringArrivedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnReadStringArrivedListener']/method[@name='onReadStringArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
			[Register ("onReadStringArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnReadStringArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2);

		}

	}
}
