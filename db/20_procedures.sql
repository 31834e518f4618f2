-- Database procedures and functions of the sync service (006) and IMDesktop (007), written from their callers.
-- A caller that reads a value calls a function: "select f(?, ...)" (PowerBuilder's RPC with a return type, and
-- the service's execScalar); any other is a procedure: "{call p(?, ...)}" / "call p();", its "ref" arguments INOUT.
-- Parameters are named p_* so that they never stand for a column of the same name.
DELIMITER //

-- ---- the sync service (006 CQBHandler) ----

-- On start: backs the database up when backups are set up (Config Backup.Path, chosen in IMDesktop's settings)
-- and none was made today: every table is copied into the database <name>_backup (replacing the copy before).
CREATE PROCEDURE checkBackup()
BEGIN
  DECLARE v_table varchar(128);
  DECLARE v_done int DEFAULT 0;
  DECLARE v_isolation varchar(64) DEFAULT @@session.tx_isolation;
  DECLARE c CURSOR FOR SELECT table_name FROM information_schema.tables
    WHERE table_schema = database() AND table_type = 'BASE TABLE';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN SET @@session.tx_isolation = v_isolation; RESIGNAL; END;
  -- A copy that reads what is committed does not wait for the rows other connections hold.
  SET @@session.tx_isolation = 'READ-COMMITTED';
  IF ifnull((SELECT trim("Value") FROM "Config" WHERE "Name" = 'Backup.Path'), '') <> ''
     AND ifnull((SELECT "Value" FROM "Config" WHERE "Name" = 'Backup.LastDate'), '') <> current_date THEN
    -- Names of tables and databases cannot be parameters: they go in as quoted identifiers.
    SET @checkBackup = concat('CREATE DATABASE IF NOT EXISTS "', replace(database(), '"', '""'), '_backup"');
    PREPARE s FROM @checkBackup;
    EXECUTE s;
    OPEN c;
    copying: LOOP
      FETCH c INTO v_table;
      IF v_done THEN LEAVE copying; END IF;
      SET @checkBackup = concat('CREATE OR REPLACE TABLE "', replace(database(), '"', '""'), '_backup"."', replace(v_table, '"', '""'),
                                '" AS SELECT * FROM "', replace(v_table, '"', '""'), '"');
      PREPARE s FROM @checkBackup;
      EXECUTE s;
    END LOOP;
    CLOSE c;
    DEALLOCATE PREPARE s;
    INSERT INTO "Config" ("Name", "Value") VALUES ('Backup.LastDate', current_date) ON DUPLICATE KEY UPDATE "Value" = current_date;
  END IF;
  SET @@session.tx_isolation = v_isolation;
END//

-- '1' when a transfer received yesterday left a discrepancy: a line whose received quantity differs from the
-- filled one and that nobody has resolved (w_transfer_discrepancy lists them, from yesterday by default).
CREATE FUNCTION transfer_discrepancy() RETURNS varchar(1)
  RETURN IF(EXISTS (SELECT 1 FROM "Transfer" t JOIN "TransferItem" ti ON ti."TransferID" = t."ListID"
                    WHERE t."Type" = 'Receive' AND t."Status" = 'Applied' AND date(t."TransferDate") = current_date - INTERVAL 1 DAY
                      AND ifnull(ti."FillQuantity", 0) <> ifnull(ti."ReceiveQuantity", 0) AND ifnull(ti."IsResolved", 0) = 0), '1', '0')//

-- '1' when counting sessions wait for a manager's approval (QBLoaded 'S', or 'M' while marked in IMDesktop).
CREATE FUNCTION unapprovedCountingSession() RETURNS varchar(1)
  RETURN IF(EXISTS (SELECT 1 FROM "InventoryAdjustment" WHERE "QBLoaded" IN ('S', 'M')), '1', '0')//

-- Counting sessions that need no approval go to the upload (QBLoaded 'P'). Approval is needed unless its setting
-- is "false": in ML the site's own setting (Main or Mobile) and else the common one, in SL the common one.
CREATE PROCEDURE AdjustmentItemWithoutApproval()
BEGIN
  DECLARE v_common varchar(255) DEFAULT (SELECT "Value" FROM "Config" WHERE "Name" = 'Manager.Approval.Adjustment');
  DECLARE v_main varchar(255) DEFAULT v_common;
  DECLARE v_mobile varchar(255) DEFAULT v_common;
  IF (SELECT "Value" FROM "Config" WHERE "Name" = 'TorteNiaVersion') = 'ML' THEN
    SET v_main = ifnull(nullif(trim((SELECT "Value" FROM "Config" WHERE "Name" = 'Manager.Approval.Adjustment.Main')), ''), v_common);
    SET v_mobile = ifnull(nullif(trim((SELECT "Value" FROM "Config" WHERE "Name" = 'Manager.Approval.Adjustment.Mobile')), ''), v_common);
  END IF;
  UPDATE "InventoryAdjustment" ia LEFT JOIN "Location" l ON l."LocationID" = ia."LocationID"
    SET ia."QBLoaded" = 'P', ia."TimeModified" = current_timestamp(3)
    WHERE ia."QBLoaded" = 'S' AND lower(trim(IF(l."Name" = 'Main', v_main, v_mobile))) = 'false';
END//

-- ---- IMDesktop (007 c__uo_trans_database) ----

-- The identity (auto-increment value) the connection's last insert produced: a new Location's LocationID.
CREATE FUNCTION hf_identity() RETURNS bigint
  RETURN last_insert_id()//

-- The next free transactions prefix of a handheld on the main site (location_type 'Main': H1-, H2-, ...) or of
-- a mobile site ('Mobile': S1-, S2-, ...). Each call takes the next number; a prefix some TransPrefix row holds
-- already is passed over. The numbers are kept in TransactionIncrements under TransactionName 'TransPrefix'.
CREATE FUNCTION hf_get_next_transactions_prefix(p_location_type varchar(255)) RETURNS varchar(255)
BEGIN
  DECLARE v_letter varchar(1) DEFAULT IF(p_location_type = 'Main', 'H', 'S');
  DECLARE v_prefix varchar(255);
  INSERT IGNORE INTO "TransactionIncrements" ("Prefix", "TransactionName", "IncrementValue") VALUES (v_letter, 'TransPrefix', 0);
  REPEAT
    UPDATE "TransactionIncrements" SET "IncrementValue" = "IncrementValue" + 1 WHERE "Prefix" = v_letter AND "TransactionName" = 'TransPrefix';
    SET v_prefix = concat(v_letter, (SELECT "IncrementValue" FROM "TransactionIncrements" WHERE "Prefix" = v_letter AND "TransactionName" = 'TransPrefix'), '-');
  UNTIL NOT EXISTS (SELECT 1 FROM "TransPrefix" WHERE trim(lower("TransPrefix")) = lower(v_prefix)) END REPEAT;
  RETURN v_prefix;
END//

-- A new 12-digit barcode that no item and no bin has (gf_uid also takes it as a new id).
CREATE FUNCTION generate_barcode() RETURNS varchar(255)
BEGIN
  DECLARE v_barcode varchar(255);
  REPEAT
    SET v_barcode = lpad(cast(floor(rand() * 1000000000000) AS unsigned), 12, '0');
  UNTIL NOT EXISTS (SELECT 1 FROM "InventoryBarcode" WHERE "Barcode" = v_barcode)
    AND NOT EXISTS (SELECT 1 FROM "Bin" WHERE "Barcode" = v_barcode) END REPEAT;
  RETURN v_barcode;
END//

-- The lines of the counting sessions marked for applying ('M') at the sites "3,5" whose item still exists.
CREATE FUNCTION count_adjustmentitems(p_location_ids varchar(4000)) RETURNS bigint
  RETURN (SELECT count(*) FROM "InventoryAdjustmentItem" iai
            JOIN "InventoryAdjustment" ia ON ia."ListID" = iai."InventoryAdjustment"
            JOIN "InventoryDetails" d ON d."ListID" = iai."InventoryItem"
          WHERE ia."QBLoaded" = 'M' AND find_in_set(ia."LocationID", replace(p_location_ids, ' ', '')) > 0)//

-- The item's quantity on hand over all sites; p_error 0, or 1 when the query failed.
CREATE PROCEDURE gettotalquantityonhand(IN p_listid varchar(255), INOUT p_error int, INOUT p_total decimal(20,5))
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION SET p_error = 1;
  SET p_error = 0;
  SELECT ifnull(sum("QuantityOnHand"), 0) INTO p_total FROM "Inventory" WHERE "InventoryItem" = p_listid;
END//

-- Moves the counting sessions at the site from one QBLoaded state to another ('M' -> 'Y' as they go to
-- QuickBooks): the session holding the line p_lineid, or with no line given all of the site's sessions.
CREATE PROCEDURE setqbloadedinventoryadjustment(IN p_old varchar(255), IN p_new varchar(255), IN p_lineid varchar(255),
                                                IN p_locationid int, INOUT p_error int)
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION SET p_error = 1;
  SET p_error = 0;
  UPDATE "InventoryAdjustment" SET "QBLoaded" = p_new, "TimeModified" = current_timestamp(3)
    WHERE "QBLoaded" = p_old AND "LocationID" = p_locationid
      AND (ifnull(p_lineid, '') = '' OR "ListID" IN (SELECT "InventoryAdjustment" FROM "InventoryAdjustmentItem" WHERE "LineID" = p_lineid));
END//

-- Every movement of an item's quantity at a site, signed (+ in, - out) in base units: what w_inventory_transactions
-- lists (d_inventory_transaction: item, from, to, site) with the running on hand.
CREATE VIEW "InventoryTransactions" AS
  SELECT 'Invoice' AS "Type", h."ListID", h."InvoiceDate" AS "TxnDate", c."FullName" AS "Name", h."RefNumber" AS "Num",
         i."InventoryItem", ifnull(i."LocationID", h."LocationID") AS "LocationID",
         -i."Quantity" * ifnull(i."ConversionRatio", 1) AS "Qty", h."TimeCreated"
    FROM "Invoice" h JOIN "InvoiceItem" i ON i."Invoice" = h."ListID" LEFT JOIN "Customer" c ON c."ListID" = h."Customer"
    WHERE ifnull(h."IsDeleted", 0) = 0
  UNION ALL
  SELECT 'Sales Receipt', h."ListID", h."ReceiptDate", c."FullName", h."RefNumber", i."InventoryItem", ifnull(i."LocationID", h."LocationID"),
         -i."Quantity" * ifnull(i."ConversionRatio", 1), h."TimeCreated"
    FROM "Receipt" h JOIN "ReceiptItem" i ON i."Receipt" = h."ListID" LEFT JOIN "Customer" c ON c."ListID" = h."Customer"
    WHERE ifnull(h."IsDeleted", 0) = 0
  UNION ALL
  SELECT 'Credit Memo', h."ListID", h."CreditMemoDate", c."FullName", h."RefNumber", i."InventoryItem", ifnull(i."LocationID", h."LocationID"),
         i."Quantity" * ifnull(i."ConversionRatio", 1), h."TimeCreated"
    FROM "CreditMemo" h JOIN "CreditMemoItem" i ON i."CreditMemo" = h."ListID" LEFT JOIN "Customer" c ON c."ListID" = h."Customer"
    WHERE ifnull(h."IsDeleted", 0) = 0
  UNION ALL
  SELECT 'Item Receipt', h."ListID", h."InventoryReceiptDate", v."Name", h."RefNumber", i."InventoryItem", ifnull(i."LocationID", h."LocationID"),
         i."Quantity" * ifnull(i."ConversionRatio", 1), h."TimeCreated"
    FROM "InventoryReceipt" h JOIN "InventoryReceiptItem" i ON i."InventoryReceipt" = h."ListID" LEFT JOIN "Vendor" v ON v."ListID" = h."Vendor"
  UNION ALL
  SELECT 'Inventory Adjustment', h."ListID", h."AdjustmentDate", NULL, h."RefNumber", i."InventoryItem", h."LocationID",
         i."NewQuantityInCurrentUnit" * ifnull(i."ConversionRatio", 1) - ifnull(i."OldQuantityInBaseUnit", 0), h."TimeCreated"
    FROM "InventoryAdjustment" h JOIN "InventoryAdjustmentItem" i ON i."InventoryAdjustment" = h."ListID"
    WHERE h."QBLoaded" = 'Y'
  UNION ALL
  -- A transfer takes its filled quantity from the filling site once the fill is applied (Type Fill, Status
  -- Applied, or Type Receive) and gives its received quantity to the receiving site once the receipt is applied.
  SELECT 'Transfer', h."ListID", h."TransferDate", NULL, h."RefNumber", i."InventoryItem", h."FillLocationID", -i."FillQuantity", h."TimeCreated"
    FROM "Transfer" h JOIN "TransferItem" i ON i."TransferID" = h."ListID"
    WHERE ifnull(h."Status", '') <> 'Void' AND (h."Status" = 'Applied' OR h."Type" = 'Receive')
  UNION ALL
  SELECT 'Transfer', h."ListID", h."TransferDate", NULL, h."RefNumber", i."InventoryItem", h."RecvLocationID", i."ReceiveQuantity", h."TimeCreated"
    FROM "Transfer" h JOIN "TransferItem" i ON i."TransferID" = h."ListID"
    WHERE h."Type" = 'Receive' AND h."Status" = 'Applied'//

-- The item's quantity at the site before p_startdate: the quantity on hand now less every movement since.
CREATE PROCEDURE getinventorytransactionsqoh(IN p_item varchar(255), IN p_locationid int, IN p_startdate date, INOUT p_qoh decimal(20,5))
BEGIN
  SET p_qoh = ifnull((SELECT "QuantityOnHand" FROM "Inventory" WHERE "InventoryItem" = p_item AND "LocationID" = p_locationid), 0)
            - ifnull((SELECT sum("Qty") FROM "InventoryTransactions"
                      WHERE "InventoryItem" = p_item AND "LocationID" = p_locationid AND date("TxnDate") >= p_startdate), 0);
END//

-- Ends a save of the fill or receive part of a transfer with its status ('Saved' or 'Applied'). Applying moves
-- the stock: a fill takes the filled quantities from the filling site (and bins), a receipt adds the received
-- quantities to the receiving site (and bins); voiding in w_generate_transfer puts them back.
CREATE PROCEDURE transferfinishpart(IN p_transfer_id varchar(255), IN p_status varchar(255))
BEGIN
  DECLARE v_receive int DEFAULT (SELECT "Type" = 'Receive' FROM "Transfer" WHERE "ListID" = p_transfer_id);
  UPDATE "Transfer" SET "Status" = p_status, "TimeModified" = current_timestamp(3) WHERE "ListID" = p_transfer_id;
  IF p_status = 'Applied' THEN
    INSERT INTO "Inventory" ("InventoryItem", "LocationID", "QuantityOnHand")
      SELECT i."InventoryItem", IF(v_receive, t."RecvLocationID", t."FillLocationID"),
             sum(IF(v_receive, ifnull(i."ReceiveQuantity", 0), -ifnull(i."FillQuantity", 0)))
        FROM "TransferItem" i JOIN "Transfer" t ON t."ListID" = i."TransferID"
        WHERE i."TransferID" = p_transfer_id GROUP BY i."InventoryItem", t."RecvLocationID", t."FillLocationID"
      ON DUPLICATE KEY UPDATE "QuantityOnHand" = "QuantityOnHand" + VALUES("QuantityOnHand");
    INSERT INTO "InventoryBin" ("InventoryItem", "Bin", "QuantityOnHand")
      SELECT "InventoryItem", IF(v_receive, "ReceiveLocatorID", "FillLocatorID"),
             sum(IF(v_receive, ifnull("ReceiveQuantity", 0), -ifnull("FillQuantity", 0)))
        FROM "TransferItem" WHERE "TransferID" = p_transfer_id AND IF(v_receive, "ReceiveLocatorID", "FillLocatorID") IS NOT NULL
        GROUP BY "InventoryItem", IF(v_receive, "ReceiveLocatorID", "FillLocatorID")
      ON DUPLICATE KEY UPDATE "QuantityOnHand" = "QuantityOnHand" + VALUES("QuantityOnHand");
  END IF;
END//

-- A purchase order's open quantities on order at its site: added (p_oper 1) or taken away (p_oper 2), as
-- w_assign_po_select_location moves the order to another site.
CREATE PROCEDURE updateqohfromqb(IN p_table varchar(255), IN p_transaction_id varchar(255), IN p_oper int)
BEGIN
  IF p_table = 'PurchaseOrder' THEN
    UPDATE "Inventory" inv JOIN (
        SELECT i."InventoryItem", o."LocationID", sum(greatest(ifnull(i."Quantity", 0) - ifnull(i."ReceivedQuantity", 0), 0)) AS "Open"
          FROM "PurchaseOrderItem" i JOIN "PurchaseOrder" o ON o."ListID" = i."PurchaseOrder"
          WHERE o."ListID" = p_transaction_id AND ifnull(i."IsManuallyClosed", 0) = 0
          GROUP BY i."InventoryItem", o."LocationID") q ON q."InventoryItem" = inv."InventoryItem" AND q."LocationID" = inv."LocationID"
      SET inv."QuantityOnOrder" = ifnull(inv."QuantityOnOrder", 0) + IF(p_oper = 1, q."Open", -q."Open");
  END IF;
END//

-- A new mobile site holds its transactions prefix: one made in IMDesktop's Edit Site the one the dialog took and showed
-- (the last 'Mobile' one handed out), or the next one when some row holds that already; one come from the accounting
-- host the next one.
CREATE TRIGGER location_transprefix AFTER INSERT ON "Location" FOR EACH ROW
BEGIN
  DECLARE v_prefix varchar(255) DEFAULT (SELECT concat('S', "IncrementValue", '-') FROM "TransactionIncrements"
    WHERE "Prefix" = 'S' AND "TransactionName" = 'TransPrefix');
  IF ifnull(NEW."IsDefaultSite", 0) <> 1 THEN
    IF NEW."QBListID" IS NOT NULL OR v_prefix IS NULL
       OR EXISTS (SELECT 1 FROM "TransPrefix" WHERE trim(lower("TransPrefix")) = lower(v_prefix)) THEN
      SET v_prefix = hf_get_next_transactions_prefix('Mobile');
    END IF;
    INSERT INTO "TransPrefix" ("TransPrefix", "LocationID") VALUES (v_prefix, NEW."LocationID");
  END IF;
END//

-- Gives a handheld its site and transactions prefix; 0, or -1 when it failed. The device leaves any prefix it
-- held. A mobile site has one prefix row: the device takes it over under the new prefix. On the main site each
-- device has its own row.
CREATE FUNCTION assign_device(p_device varchar(255), p_locationid int, p_prefix varchar(255)) RETURNS int
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION RETURN -1;
  UPDATE "TransPrefix" SET "WorkPointID" = NULL WHERE "WorkPointID" = p_device;
  IF ifnull((SELECT "IsDefaultSite" FROM "Location" WHERE "LocationID" = p_locationid), 0) <> 1
     AND EXISTS (SELECT 1 FROM "TransPrefix" WHERE "LocationID" = p_locationid) THEN
    UPDATE "TransPrefix" SET "TransPrefix" = p_prefix, "WorkPointID" = p_device WHERE "LocationID" = p_locationid;
  ELSE
    INSERT INTO "TransPrefix" ("TransPrefix", "LocationID", "WorkPointID") VALUES (p_prefix, p_locationid, p_device);
  END IF;
  RETURN 0;
END//

-- Every inventory item is carried at every active site (AllItemAvailableOnAllLocations switched on).
CREATE PROCEDURE allitemavailableonalllocations()
  INSERT IGNORE INTO "Inventory" ("InventoryItem", "LocationID")
    SELECT d."ListID", l."LocationID" FROM "InventoryDetails" d JOIN "Location" l
      WHERE d."ItemType" IN ('InventoryPart', 'InventoryAssembly') AND l."IsActive" = 1//

DELIMITER ;
