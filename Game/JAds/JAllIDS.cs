namespace JAds {

	/// <summary>
	/// All settings are static and not readonly, so any code can overwrite them at runtime for
	/// every user.
	/// </summary>
	public class JAllIDS 
	{
		public JAllIDS ()
		{

		}
		/// <summary>
		/// Same name as the xml file in urlxml; change both together.
		/// </summary>
		public static string gamexmlid="biggestmegarampwithfriends";

		public static string bannerId="YOUR_BANNER_AD_UNIT_ID";

		public static string intId="YOUR_INTERSTITIAL_AD_UNIT_ID";

		public static string rewardId="YOUR_REWARDED_AD_UNIT_ID";

		public static string heyId="YOUR_HEYZAP_ID";


	//AppID Unity:
		public static string unityId="YOUR_UNITY_GAME_ID";

		//id for unity
		public static string cloudId="YOUR_UNITY_CLOUD_PROJECT_ID";




	//base urls
		//xml url
		public static string urlxml="http://games-data.example/mobilegames/datagames/biggestmegarampwithfriends.xml";

		//url for more games
		public static string moregameUrl="https://play.google.com/store/apps/developer?id=Sample+Developer";

		//for facebook pages
		public static string facebookPage="https://www.facebook.com/samplegamespage/";

		//urls for the pictures
		public static string picsUrl="https://pictures.example/allurl-mg/";

		//youtube subscribe url change with your own url
		public static string youtubesubUrl="https://www.youtube.com/channel/YOUR_CHANNEL_ID";


		/// <summary>
		/// The only iOS link here.
		/// </summary>
		public static string rateUrlIOS="https://itunes.apple.com/us/app/sample-app/id0000000000";



	}


}
