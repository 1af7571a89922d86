using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnLiveImageArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnLiveImageArrivedListenerInvoker")]
		public interface IOnLiveImageArrivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnLiveImageArrivedListener']/method[@name='onLiveImageArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='android.graphics.Bitmap']]"
			[Register ("onLiveImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Landroid/graphics/Bitmap;)V", "GetOnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnLiveImageArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1);

		}

	}
}
