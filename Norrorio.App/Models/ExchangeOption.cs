namespace Norrorio.App.Models
{
    /// <summary>
    /// A way to exchange bonus points. ExchangeType selects the kind of exchange. PointsFee and
    /// PointsMin are null when no fee or minimum applies; per their comments, both currently apply
    /// only to donations.
    /// </summary>
    public class ExchangeOption
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public double Rate { get; set; }

        public string ResKeyName { get; set; }

        #region Payback
        public string UnitResKeyName { get; set; }
        /// <summary>
        /// 1 - Payback
        /// 2 - Sofortüberweisung
        /// 3 - Donation
        /// </summary>
        public int ExchangeType { get; set; }

        /// <summary>
        /// Für Donation - Nur fixe Punktstaffelung
        /// </summary>
        public bool PointsFix { get; set; }

        /// <summary>
        /// Geht zZ. nur für Donation (tkg)
        /// Wenn nicht null dann eine Punkteabzug pro Übertragung
        /// </summary>
        public int? PointsFee { get; set; }

        /// <summary>
        /// Geht zZ. nur für Donation (tkg)
        /// Wenn nicht null dann eine minimale Während des Tranfers zu sichernde Punktzahl auf dem Partner-Konto
        /// </summary>
        public int? PointsMin { get; set; }
        #endregion


    }
}
