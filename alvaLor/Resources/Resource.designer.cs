#pragma warning disable 1591

namespace bravaVia.Droid {
	
	
	/// <summary>
	///  Class containing all compiled resources, keyed
	///  to an automatically generated ID field.
	/// </summary>
	/// <remarks>
	///  This should not be edited by hand.
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Raw {
			
			// aapt resource value: 0x7f060000
			public const int beep = 2131099648;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class Style {
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			// aapt resource value: 0x7f070000
			public const int image_share_filepaths = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int provider_paths = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int xamarin_essentials_fileprovider_file_paths = 2131165186;
			
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
