#pragma warning disable 1591

namespace PingTestAndroid {
	
	
	/// <summary>
	///  A class that instantiates any resources that the project contains, were possible
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.3.3.31")]
	public partial class Resource {
		
		public partial class Array {
			
			// aapt resource value: 0x7f020000
			public const int intervalSpinnerItems = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int testSpinnerItems = 2130837505;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			// aapt resource value: 0x7f050000
			public const int abc_action_bar_embed_tabs = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int abc_config_actionMenuItemAllCaps = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int mtrl_btn_textappearance_all_caps = 2131034114;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f060000
			public const int chart_high = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int chart_high_extension = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int chart_low = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int chart_low_extension = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int chart_medium = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int chart_medium_extension = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int chart_very_high = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int chart_very_high_extension = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int orange = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int orange_lighter = 2131099657;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080000
			public const int average = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int failures = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int high = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int jitter = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int live_bar_chart = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int live_btn_stop = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int live_tv_calculating = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int low = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int median = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int packetloss = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int resultChart = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int returnButton = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int spinnerInterval = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int spinnerTest = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int startButton = 2131230734;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int activity_livechart = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int activity_main = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int activity_resultchart = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int spinner_dropdown_item = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int spinner_item = 2131427332;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0e0000
			public const int app_name = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int calculating = 2131623937;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
