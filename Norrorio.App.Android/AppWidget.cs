/*
 * Home-screen widget provider that, on each update broadcast, signs in with saved credentials,
 * picks at most two surveys that carry bonus points and pushes them as rows into the widget
 * layout. OnUpdate drives the chain: BuildRemoteViews creates the root layout, LoadSurveyItems
 * fetches and ranks the items, UpdateWidgetView renders them through the row factories, and
 * RegisterClicks makes the whole widget open MainActivity. With no connection, no valid login or
 * no matching surveys the list stays empty and a single no-survey row is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Java.Lang;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Controls.Custom;
using Norrorio.App.Models;
using Xamarin.Forms;
using Application = Android.App.Application;

namespace Norrorio.App.Droid
{
	[BroadcastReceiver(Label = "Norrorio" ,Exported = true)]
	[IntentFilter(new string[] { "android.appwidget.action.APPWIDGET_UPDATE" })]
	[MetaData("android.appwidget.provider",
		Resource = "@xml/appwidgetprovider")]
	public class AppWidget : AppWidgetProvider
	{
		// Being async void, this returns to the system before loading finishes. GoAsync keeps the
		// broadcast open until the views are pushed; a failure leaves the widget as it was.
		public override async void OnUpdate(Context context,
		  AppWidgetManager appWidgetManager, int[] appWidgetIds)
		{
			var pendingResult = GoAsync();
			try
			{
				ComponentName watchWidget;
				RemoteViews widgetView;

				// The ComponentName targets every placed instance of this provider, so all widgets
				// get the same views, not only the ids passed in.
				watchWidget = new ComponentName(context, Java.Lang.Class.FromType(typeof(AppWidget)).Name);
				widgetView = (await BuildRemoteViews(context, appWidgetIds));
				appWidgetManager.UpdateAppWidget(watchWidget, widgetView);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				pendingResult.Finish();
			}
		}

        // The base receiver dispatches the update broadcast to OnUpdate; nothing else is handled
        // here.
        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);
        }

		private async Task<RemoteViews> BuildRemoteViews(Context context,
		  int[] appWidgetIds)
		{
            // Build an update that holds the updated widget contents
            RemoteViews widgetView = new RemoteViews(context.PackageName, Resource.Layout.layout_home_widget);

			List<SurveyItem> SelectedProjects = await LoadSurveyItems();
			UpdateWidgetView(widgetView, SelectedProjects);

			// Register a click listener for any widget click
			RegisterClicks(context, appWidgetIds, widgetView);
            
			return widgetView;
		}

		// Returns zero, one or two items; registered projects fill the slots first and partner
		// surveys only top up what is left.
		private async Task<List<SurveyItem>> LoadSurveyItems()
		{
			//define result items
			List<SurveyItem> SelectedProjects = new List<SurveyItem>();

			//Check for Credentials
			if (NorrorioService.CheckInternetConnection())
			{
				#region Authenticate
				// Saved credentials take precedence over a saved OAuth token; if neither exists,
				// HasValidLogin alone decides whether an earlier session still counts.
				if (await CredentialsService.HasSavedCredentials())
				{
					await AuthenticationController.LoginWithSavedCredentials();
				}
				else if (await CredentialsService.HasSavedOAuthToken())
				{
					await AuthenticationController.LoginWithSavedSocialMedia(true);
				}

				if (await AuthenticationController.HasValidLogin())
				{
					#region registered Projects

					var response = await UserController.GetCurrentInterviewsAsync();

					if (response.Success && response.StatusCode == System.Net.HttpStatusCode.OK)
					{
						// Only projects of the three listed kinds with bonus points qualify,
						// ordered by Kind and then highest points first; the loop keeps the first
						// two, so points 80, 120 and 40 of one kind yield 120 and 80.
						foreach (Project project in response.Data.Where(x => x.BonusPointsComplete > 0 && (x.Kind == ProjectKind.CAWI || x.Kind == ProjectKind.OnlineCommunity || x.Kind == ProjectKind.SocialMedia)).OrderBy(x => x.Kind).ThenByDescending(x => x.BonusPointsComplete))
						{
							if (SelectedProjects.Count < 2)
							{
								SelectedProjects.Add(new SurveyItem(project));
							}
						}

					}
					#endregion

					#region Partner Surveys
					if (SelectedProjects.Count < 2)
					{
						var response2 = await CarouselController.GetPartnerLinks();

						if (response2.Success && response2.StatusCode == System.Net.HttpStatusCode.OK)
						{
							List<CarouselProject> CarouselProjects = new List<CarouselProject>();

							foreach (string Link in response2.Data)
							{
								// Links are fetched one after another; a failed response just
								// skips that link, but a string that is not a valid absolute URI
								// throws out to OnUpdate and no update is pushed.
								var response3 = await CarouselController.GetPartnerSurveys(new Uri(Link));

								if (response3.Success && response3.StatusCode == System.Net.HttpStatusCode.OK)
								{
									CarouselProjects.AddRange(response3.Data.Where(x => x.BonusPoints > 0));
								}
							}

							// Highest bonus first, with ties broken randomly by a fresh Guid per
							// item, so with one slot left and surveys at 50, 50 and 30 points
							// either 50-point survey may appear.
							foreach(CarouselProject item in CarouselProjects.OrderByDescending(x => x.BonusPoints).ThenBy(y => Guid.NewGuid()).Take(2))
							{
								if (SelectedProjects.Count < 2)
								{
									SelectedProjects.Add(new SurveyItem(item));
								}
							}
						}
					}
					#endregion


				}
				#endregion
			}

			return SelectedProjects;
		}

		private void UpdateWidgetView(RemoteViews widgetView, List<SurveyItem> SelectedProjects)
		{
			// Clears whatever the center container holds before the new rows are added.
			widgetView.RemoveAllViews(Resource.Id.layout_home_widget_center);

			if (SelectedProjects.Count == 0)
			{
                widgetView.AddView(Resource.Id.layout_home_widget_center, CreateNoSurveyView());
                return;
			}

			if (SelectedProjects.Count >= 1)
			{
                widgetView.AddView(Resource.Id.layout_home_widget_center, CreateSurveyRowItem(SelectedProjects[0]));
			}
			if (SelectedProjects.Count >= 2)
			{
                widgetView.AddView(Resource.Id.layout_home_widget_center, CreateSurveyRowItem(SelectedProjects[1]));
			}
		}

        private RemoteViews CreateSurveyRowItem(SurveyItem Project)
        {
            RemoteViews rowView = new RemoteViews(Application.Context.PackageName, Resource.Layout.widget_surveyrow);
            rowView.SetTextViewText(Resource.Id.widget_SurveyRow_lblTitle, Project.Title);
            rowView.SetTextViewText(Resource.Id.widget_SurveyRow_lblDuration, Project.DurationText);
            // The bonus line is built from three labels, a fixed "up to" caption, the point count
            // and a points caption.
            rowView.SetTextViewText(Resource.Id.widget_SurveyRow_lblUpto, ResourcesApp.AppEntries.LABEL_UpTo);
            rowView.SetTextViewText(Resource.Id.widget_SurveyRow_lblBonus, Project.Points.ToString());
            rowView.SetTextViewText(Resource.Id.widget_SurveyRow_lblPoints, ResourcesApp.AppEntries.TEXT_Points);

            return rowView;
        }

		private RemoteViews CreateNoSurveyView()
		{
			RemoteViews rowView = new RemoteViews(Application.Context.PackageName, Resource.Layout.widget_surveyrow_empty);
			rowView.SetTextViewText(Resource.Id.widget_SurveyRowEmpty_lblTitle, ResourcesApp.AppEntries.TEXT_CurrPolls_NoSurveyShort);
			return rowView;
		}

		private void RegisterClicks(Context context, int[] appWidgetIds, RemoteViews widgetView)
		{
			// Register a click listener for the MainActivity within the whole widget background 
			Intent intent = new Intent(context, typeof(MainActivity));
			// Request code 0 with an immutable flag; Android 12 and later require the mutability
			// to be stated, and the intent only launches MainActivity.
			PendingIntent pendingIntentBackground = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.Immutable);
			widgetView.SetOnClickPendingIntent(Resource.Id.layout_home_widget, pendingIntentBackground);
		}
	}
}
