namespace Plugin.Maui.CurrentActivity {
	using System.CodeDom.Compiler;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "11.4.99.12")]
	public partial class Resource {
		
		public partial class Style {
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
