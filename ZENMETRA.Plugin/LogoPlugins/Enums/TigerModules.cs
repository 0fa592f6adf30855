namespace ZENMETRA.Plugin.LogoPlugins.Enums
{
    /// <summary>
    /// Tiger modüllerine ait kodlar
    /// Plugin dökümanından kopyalanmıştır.
    /// </summary>
    public static class TigerModules
    {
        /// <summary>
        /// Hızlı Veri Girişi
        /// </summary>
        public static string QuickDataEntry = "130";
        /// <summary>
        /// Malzeme Yönetimi
        /// </summary>
        public static string Material = "2";
        /// <summary>
        /// Sabit Kıymet Yönetimi
        /// </summary>
        public static string FixedAssetManagement = "18000";
        /// <summary>
        /// Muayene
        /// </summary>
        public static string Inspection = "9";
        /// <summary>
        /// Kaynak&#160;&#160;Yönetimi
        /// </summary>
        public static string ResourceManagement = "25000";
        /// <summary>
        /// Üretim Tanımları
        /// </summary>
        public static string ProductionDefinitions = "24000";
        /// <summary>
        /// Üretim Yönetimi
        /// </summary>
        public static string ProductionControl = "27000";
        /// <summary>
        /// Planlama
        /// </summary>
        public static string Planning = "31000";
        /// <summary>
        /// Maliyet Muhasebesi
        /// </summary>
        public static string CostAccounting = "17000";
        /// <summary>
        /// Talep Yönetimi
        /// </summary>
        public static string DemandManagement = "22000";
        /// <summary>
        /// Satınalma
        /// </summary>
        public static string Purchase = "3";
        /// <summary>
        /// Satış ve Dağıtım
        /// </summary>
        public static string SalesAndDistribution = "4";
        /// <summary>
        /// İthalat
        /// </summary>
        public static string Import = "20000";
        /// <summary>
        /// İhracat
        /// </summary>
        public static string Export = "2100";
        /// <summary>
        /// Fatura
        /// </summary>
        public static string Finance = "5";
        /// <summary>
        /// Finans Yönetimi
        /// </summary>
        public static string GeneralLedger = "6";
        /// <summary>
        /// Karar Destek Sistemi
        /// </summary>
        public static string DecisionSupportSystem = "19000";
        /// <summary>
        /// Workflow Management - BETA
        /// </summary>
        public static string WorkflowManagement = "23060";
        /// <summary>
        /// Yönetim
        /// </summary>
        public static string Administration = "1";
        /// <summary>
        /// Diğer İşlemler
        /// </summary>
        public static string OtherTransactions = "10";
        /// <summary>
        /// Uygulamalar
        /// </summary>
        public static string Applications = "15400";
    }
}
