/*
 * Turns one balance history row, either a points booking or an exchange, into display values. Type
 * selects the branch ("P", "E" or "FNP"), IsActive carries a numeric status, and BonusActionType
 * together with BonusActionTypeB picks the wording. GetText and GetCanceledText build the row
 * text, which CustomFormattedText joins into a bold span and a plain span. IsWaiting,
 * IsWaitingDataUpdate, IsDenied, IsCanceled and IsSaldo feed Icon, IconColor and
 * PointsTextDecoration. Every value is computed on read, so nothing is cached, and sortDateDesc
 * supplies a comparer that orders rows newest first.
 */
using Norrorio.App.Controls;
using Newtonsoft.Json;
using ResourcesApp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;


namespace Norrorio.App.Models
{
    public class UserBalanceDetail
    {

        /// <summary>
        /// Points/Exchange
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Point-Task/Exchange-ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// Storno/Offen/Fertig/Abgelehnt (1,0,2,3)
        /// Freigegeben bei Exchange Payback/Sofort fix damit fester bestandteil vom Saldo sind (99)
        /// Freigegeben und übertragen bei Exchange Payback/Sofort - Endstatus (100)
        /// </summary>
        public int IsActive { get; set; }

        public int? BonusActionID{ get; set; }

        /// <summary>
        /// Sort key for sortDateDesc; the DataUpdate text also shows its year.
        /// </summary>
        public DateTime DateOrder { get; set; }

        /// <summary>
        /// Punkte
        /// </summary>
        public int? Points { get; set; }

        /// <summary>
        /// Beschreibung im Backend vergeben
        /// </summary>
        public string BonusActionText { get; set; }

        /// <summary>
        /// Beschreibung im Backend vergeben
        /// </summary>
        public string BonusActionType { get; set; }
        /// <summary>
        /// Second type code: for "E" rows it holds the exchange option ID as digits, for "P" rows
        /// it picks the EMail and ExP variant, and IsWaiting checks it against "100".
        /// </summary>
        public string BonusActionTypeB { get; set; }

        /// <summary>
        /// Thema der Meinungsumfrage
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// Wenn Exchange=Übetragen dann ist diese Zahl gesetzt
        /// </summary>
        public DateTime? ExchangeTransfered { get; set; }

        /// <summary>
        /// GetText looks up the exchange option in this list for "E" rows, so the list must be set
        /// before that text is read.
        /// </summary>
        public List<ExchangeOptionsForBalanceDetails> ExchangeOptionsList { get; set; }

        /// <summary>
        /// Compares the transfer time plus five days with the current local time. For example, a
        /// transfer at 10:00 keeps this true until 10:00 five days later; with no transfer time the
        /// result is false.
        /// </summary>
        public bool StillFiveDaysAfterTransfered()
        {
            if (ExchangeTransfered.HasValue)
            {
                if (ExchangeTransfered.Value.AddDays(5) >= DateTime.Now)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public string GetText
        {
            get
            {
                var text = "";
                // An "FNP" row with IsActive 0 takes this empty branch and yields an empty text.
                if (Type == "FNP" && IsActive == 0)
                {
                    //Falls der Typ ein FNP ist aber noch nicht angezeigt werden soll. Dann ist der Text leer
                }
                else if (Type == "E") //E = Umtausch
                {
                    text += AppEntries.TEXT_BalanceExchange;
                    // Int32.Parse throws when BonusActionTypeB is not an integer string, and it
                    // runs once per list element. If no option matches, only the exchange label is
                    // shown.
                    var exchangeOption = ExchangeOptionsList.Where(x => x.ID == Int32.Parse(BonusActionTypeB)).FirstOrDefault();
                    if (exchangeOption != null)
                    {
                        var rm = new System.Resources.ResourceManager(typeof(AppEntries));
                        // The localized string for ResKeyName wins; a null key or a missing
                        // resource falls back to the option's Name.
                        if (exchangeOption.ResKeyName != null && rm.GetString(exchangeOption.ResKeyName) != null )
                        {

                            text += " " + rm.GetString(exchangeOption.ResKeyName);
                        } else
                        {
                            text += " " + exchangeOption.Name;
                        }
                    }
                }
                else if (Type == "P")
                {
                    // With no BonusActionType, the raw BonusActionText is shown.
                    if (BonusActionType != null)
                    {
                        
                        // A type not listed here matches no case, so the text stays empty.
                        switch (BonusActionType)
                        {
                            case "Register": text += ResourcesApp.AppEntries.LABEL_RegistrationText; break;
                            case "Friend": text += ResourcesApp.AppEntries.LABEL_UserPromoted; break;
                            case "EMail":
                                // A BonusActionTypeB of "Typo" swaps the email poll label for the
                                // typification label; both variants append BonusActionText in
                                // parentheses and then the Topic.
                                if (BonusActionTypeB == "Typo")
                                {
                                    text += ResourcesApp.AppEntries.LABEL_Typification + " (" + BonusActionText + "): " + Topic;
                                }
                                else {
                                    text += AppEntries.TEXT_BalanceEmailPoll + " (" + BonusActionText + "): " + Topic;
                                }
                                break;
                            case "PictureProof": text += BonusActionText; break;

                            case "BrandPulse":
                                text += AppEntries.LABEL_BRANDPulse;
                                break;
                            // Appends the four-digit year of DateOrder after the label.
                            case "DataUpdate": text += AppEntries.LABEL_UpdatePersonalData + " - " + DateOrder.Year.ToString();
                                break;

                            case "Saldo":
                                // Keeps the text after the first "(" with spaces and ")" removed.
                                // Example: "X (a b)" gives "ab", which is shown as "(ab)". A
                                // text without "(" gives an empty reason.
                                var reason = BonusActionText?.Split('(').ElementAtOrDefault(1)?.Replace(" ", "").Replace(")", "");
                                text += AppEntries.LABEL_Balancing + " (" + reason + ")";
                                break;

                            case "Credit": text += ResourcesApp.AppEntries.LABEL_Credit; break;

                            case "FulcrumPulley":
                                text += ResourcesApp.AppEntries.LABEL_PulleySurveyPartner;
                                break;
                            // For "EP" and "C" the code itself is put before BonusActionText, so
                            // code "EP" with text "123" shows "(EP123)"; an unknown code shows
                            // only the code in parentheses.
                            case "ExP":
                                if (BonusActionTypeB == "EP")
                                {
                                    text += AppEntries.TEXT_SurveyPartner + " (" + BonusActionTypeB + BonusActionText + "): " + Topic;
                                }
                                else if (BonusActionTypeB == "C")
                                {
                                    text += AppEntries.TEXT_SurveyPartner + " (" + BonusActionTypeB + BonusActionText + "): " + ResourcesApp.AppEntries.LABEL_GeneralTopic;
                                }
                                else if (BonusActionTypeB == "EP PA")
                                {
                                    text += "Produkttest (" + BonusActionText + "): " + Topic;
                                }
                                else if (BonusActionTypeB == "EP Diff")
                                {
                                    text += AppEntries.TEXT_SurveyPartnerSupplementBooking + " (" + BonusActionText + "): " + Topic;
                                }
                                else {
                                    text += AppEntries.TEXT_SurveyPartner + " (" + BonusActionTypeB + ")";
                                }

                            break;


                        }
                    }
                    else 
                    {
                        text += BonusActionText;
                    }
                }
                return text;
            }
        }

        /// <summary>
        /// Einzigartiger Key für diese Beschreibung - Wird im XAML verwendet. Type+mögl.Id
        /// </summary>
        public string GetBalanceID
        {
            get
            {
                // A null ID turns into an empty string, so the key is Type alone; Type "P" with ID
                // 12 gives "P12".
                return Type + ID.ToString();
            }
        }

        public string GetCanceledText
        {
            get
            {
                var text = "";
                // Only canceled exchanges (IsActive 404) get a prefix. It is the label followed by
                // ": ", because text is still empty at this point.
                if (Type == "E" && IsActive == 404)
                {
                    text = AppEntries.TEXT_BalanceCanceled + ": " + text;
                }
                return text;
            }
        }

        public FormattedString CustomFormattedText
        {
            get
            {
                // A new FormattedString is built on each read, with the cancel prefix in bold
                // followed by the row text.
                return new FormattedString
                {
                    Spans = {
                        new Span {
                            Text=GetCanceledText,
                            FontAttributes = FontAttributes.Bold
                        },
                        new Span {
                            Text=GetText
                        }

                    }
                };
            }
        }

        /// <summary>
        /// Waiting covers status 0 and 401 for any type, 403, 405 and 406 for exchanges, and an
        /// exchange with BonusActionTypeB "100" and status 402 during its five days after transfer.
        /// For example, such an exchange transferred three days ago is waiting; after five days it
        /// is not, and Icon moves on to its later checks. DataUpdate rows go to IsWaitingDataUpdate
        /// instead.
        /// </summary>
        public bool IsWaiting
        {
            get
            {
                //Umtausch wurde abgebrochen
                //Warteschlange
                return ((IsActive == 0 
                      || IsActive == 401
                      || (IsActive == 403 && Type == "E")
                      || (IsActive == 405 && Type == "E")
                      || (IsActive == 406 && Type == "E")
                      || 
                      (Type == "E"
                       && BonusActionTypeB == "100"
                      && IsActive == 402
                      && StillFiveDaysAfterTransfered())
                ))
                && BonusActionType!="DataUpdate"; //Daten aktualisieren soll ein Eigenes eigenschaft bekommen
            }
        }

        public bool IsWaitingDataUpdate
        {
            get
            {
                // Uses the same open statuses, 0 and 401, as IsWaiting but only for DataUpdate
                // rows, so the two never hold at once.
                return (IsActive == 0 || IsActive == 401) && BonusActionType == "DataUpdate";
            }
        }

        public bool IsDenied
        {
            get
            {
                // Only status 2 counts as denied here.
                return IsActive == 2;
            }
        }

        public bool IsCanceled
        {
            get
            {
                return IsActive == 404;
            }
        }

        public bool IsSaldo 
        {
            get
            {
                return BonusActionType == "Saldo";
            }
        }

        /// <summary>
        /// Strike the Points to show they will not be added to points
        /// </summary>
        public TextDecorations PointsTextDecoration
        {
            get
            {
                // Canceled and denied rows show their points struck through.
                if (IsCanceled || IsDenied)
                {
                    return TextDecorations.Strikethrough;
                }
                return TextDecorations.None;
            }
        }
        public string PointsColor
        {
            get
            {
                //default grau
                var c = "#A3AEB8";
                // Rows that match no case keep the gray default, so only the listed statuses turn
                // green; for example, an exchange with status 404 or 0 stays gray.
                if ((Type == "P" && IsActive == 0) //Für Punktetasks bevor diese übernommen wurden Grau
                    || (Type == "E" && IsActive == 404)//Umtausch wurde abgebrochen - Grau
                    || (Type == "P" && IsActive == 2))
                {
                    c = "#A3AEB8";
                }
                else if ((Type == "P" && IsActive == 1) //Für Punktetasks nachdem sie übernommen wurden Grün
                   || (Type == "E" && (IsActive == 402 || IsActive == 403 || IsActive == 401 || IsActive == 405 || IsActive == 406)))
                {
                    c = "#B0E566";
                }
                return c;
            }
        }

        public string Icon
        {
            get
            {
                // The first matching check wins. A Saldo row that is also waiting, such as one
                // with status 0, shows the clock rather than the info icon. A row matching none of
                // the checks shows the check mark.
                if (IsWaiting)
                {
                    return FontAwesomeIcon.FAClockO;
                }
                else if (IsWaitingDataUpdate)
                {
                    return FontAwesomeIcon.FAExclamationTriangle;
                }
                else if (IsDenied)
                {
                    return FontAwesomeIcon.FABan;
                }
                else if (IsCanceled)
                {
                    return FontAwesomeIcon.FAShare;
                }
                else if (IsSaldo)
                {
                    return FontAwesomeIcon.FAInfo;
                }
                else
                {
                    return FontAwesomeIcon.FACheck;
                }
            }
        }

        public Color IconColor
        {
            get
            {
                // Waiting and canceled rows fall through to Color.Default.
                if (IsWaitingDataUpdate)
                {
                    return Color.Orange;
                }
                else if (IsDenied)
                {
                    return Color.Red;
                }
                else if (IsSaldo)
                {
                    return Color.White;
                }
                else
                {
                    return Color.Default;
                }
            }
        }

        /// <summary>
        /// Hilfsklasse für die Sortierfunktions-Anforderung
        /// </summary>
        public static IComparer<UserBalanceDetail> sortDateDesc()
        {
            // Returns a new comparer on each call; pass it to a sort to list rows newest first.
            return new sortDateDescHelper();
        }

        /// <summary>
        /// Hilfsklass zum sortieren der Userdetails nach Datum absteigend
        /// </summary>
        private class sortDateDescHelper : IComparer<UserBalanceDetail>
        {

            public int Compare(UserBalanceDetail b1, UserBalanceDetail b2)
            {

                // A later DateOrder for b1 returns -1, so b1 sorts first. Equal dates return 0,
                // and their relative order is left to the sort.
                if (b1.DateOrder < b2.DateOrder) return 1;
                if (b1.DateOrder > b2.DateOrder) return -1;

                return 0;
            }

        }
    }
}
