// Stands in for the part of the generated Resource.Designer.cs that holds the ids of the layouts, views and styles
// the code uses; the Resources/ folder they are generated from is not in the tree.
namespace Evtetro.WMS.Desktop {
	public partial class Resource {
		public partial class Id {
			
			// aapt resource value: 0x7f0a0001
			public const int listView = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int titleLabel = 2131361794;
			
			Id() {}
		}
		public partial class Layout {
			
			// aapt resource value: 0x7f0c0000
			public const int custom_bottom = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int list_item = 2131492865;
			
			Layout() {}
		}
		public partial class Style {
			
			// aapt resource value: 0x7f120000
			public const int MainTheme = 2131886080;
			
			Style() {}
		}
	}
}
