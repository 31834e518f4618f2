using System;

/// <summary>
/// Tracking of serial or lot numbers on the handheld (Config "HF.Tracking.Serial.Or.Lot").
/// </summary>
public enum TrackingHFSerialOrLotInLot
{
    None,
    SerialNumber,
    LotNumber
}

/// <summary>
/// Settings of the installation, read from the Config table by CQBHandler.readConfigFromDB
/// and from the company preferences.
/// </summary>
public class Config
{
    public static string AdjustmentAccount;
    public static string QBCountry;
    public static string QBProductName;
    public static DateTime InstallationDate;

    public static bool isAllItemAvailableOnAllLocations;
    public static bool isClassesAreDownloaded;
    public static bool isDownloadCreditMemoAndPaymentsWhileRecovery;
    public static bool isDownloadDataFromQbWhileHhSyhch;
    public static bool isDownloadTotalQuantityAfterTransaction;
    public static bool isGenerateBarcodes;
    public static bool isInventoryAssemblyLinesAreDownloaded;
    public static bool isNotReassignTransactions;
    public static bool isQBInventorySitesAvailable;
    public static bool isQBInventorySitesEnabled;
    public static bool isQBTrackBinEnabled;
    public static bool preferChangesOnHandheldSalesOrder;

    public static TrackingHFSerialOrLotInLot trackingHFSerialOrLotNumber;
    public static int trackingQBSerialOrLotNumber;
}
