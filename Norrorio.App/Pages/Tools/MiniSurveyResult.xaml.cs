/*
 * Takes a survey ID in the constructor, loads that survey's results into the bound view model each
 * time the page appears, and animates each result bar's width to its percentage whenever its
 * MinimumWidthRequest changes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using Norrorio.App.Code;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels;
using Plugin.StoreReview;

namespace Norrorio.App.Pages.Tools
{
     [XamlCompilation(XamlCompilationOptions.Compile)]
     public partial class MiniSurveyResult : ContentPage
     {
          int _MiniSurveyID;

          public MiniSurveyResult (int MiniSurveyID)
          {
               InitializeComponent();

               _MiniSurveyID = MiniSurveyID;
          }

          /// <summary>
          /// Runs on every appearance, so results reload each time; the BindingContext must be a
          /// MiniSurveyResultViewModel or the cast throws.
          /// </summary>
          void ContentPage_Appearing(System.Object sender, System.EventArgs e)
          {
               ((MiniSurveyResultViewModel)BindingContext).LoadResult(_MiniSurveyID);
          }

          private void ResultItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
          {
               if (e.PropertyName.Equals("MinimumWidthRequest")){
                    var target = (BoxView)sender;
                    var viewModel = (MiniSurveyResultQuestionItemViewModel)target.BindingContext;
                    var parent = (Grid)target.Parent;

                    // Skips bars whose parent grid has no size yet, so none are animated to zero
                    // width.
                    if(parent.Height > 0 && parent.Width > 0){
                         // Result is read as a percentage: a Result of 40 in a 300-wide grid gives
                         // a 120-wide bar.
                         var bounds = new Rectangle(0, 0, parent.Width * (viewModel.Result / 100.0), parent.Height);

                         // The bar animates to its new width over 500 milliseconds.
                         target.LayoutTo(bounds, 500);
                    }
               }
          }
     }
}
