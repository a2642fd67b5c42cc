/*
 * Hosts an EditImageFragment in the content container and hands it the parameter fetched for this
 * activity's intent. When the activity is recreated, the fragment already in the container is
 * reused and only its parameter is set again, so no second fragment is added.
 */
using System;
using Android.App;
using Android.OS;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Services;

namespace PrideFen.Droid.Activities
{
	[Activity(Label = "EditImageActivity", NoHistory = true, ExcludeFromRecents = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, Theme = "@style/MyTheme")]
	public class EditImageActivity : XActivity
	{
		protected override void OnCreate(Bundle pBundle)
		{
			base.OnCreate(pBundle);

			SetContentView(Resource.Layout.ActivityFragment);

			// The parameter is fetched before the restore check so that both branches can pass it
			// to a fragment.
			var parameter = App.NavigationService.GetAndRemoveParameter(Intent);

			// A fragment restored with the activity is kept and given the parameter again.
			var restored = SupportFragmentManager.FindFragmentById(Resource.Id.content);
			if (restored != null)
			{
				if (restored is IParameter restoredParameter)
				{
					restoredParameter.Parameter = parameter;
				}
				return;
			}

			Android.Support.V4.App.Fragment fragment = (Android.Support.V4.App.Fragment)System.Activator.CreateInstance(typeof(EditImageFragment));
			if (fragment is IParameter iParameter)
			{
				iParameter.Parameter = parameter;
			}
			else if (parameter != null)
			{
				// A parameter that no fragment can receive is treated as a navigation error
				// instead of being dropped.
				throw new Exception("Navigation with parameter to a fragment that not implement IParameter Interface");
			}


			SupportFragmentManager.BeginTransaction().Add(Resource.Id.content, fragment).Commit();
		}

		/// <summary>
		/// Called when the activity has detected the user's press of the back key.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
		}
	}
}
