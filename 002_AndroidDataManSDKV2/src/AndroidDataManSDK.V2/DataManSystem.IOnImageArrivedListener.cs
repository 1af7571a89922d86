using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageArrivedListenerInvoker")]
		public interface IOnImageArrivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageArrivedListener']/method[@name='onImageArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Bitmap']]"
			[Register ("onImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V", "GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2);

		}

	}
}
