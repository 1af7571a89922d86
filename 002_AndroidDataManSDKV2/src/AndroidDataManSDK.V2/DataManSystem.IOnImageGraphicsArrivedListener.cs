using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageGraphicsArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageGraphicsArrivedListenerInvoker")]
		public interface IOnImageGraphicsArrivedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageGraphicsArrivedListener']/method[@name='onImageGraphicsArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
			[Register ("onImageGraphicsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageGraphicsArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2);

		}

	}
}
