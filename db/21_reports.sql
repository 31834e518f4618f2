-- Report templates of IMDesktop's report customisation (004 reports.pbl: w_customize_reports, w_customization,
-- w_basic_customization, w_format) and the procedures and functions they call through c__uo_trans_database.
-- A template is a Report row; a template's isRoot row of the same TxnType and Size names the DataWindow object
-- that prints it. Its settings are ReportSetting rows named "<object>.<property>" (comp_logo.Visible,
-- qty.order, txn_title.Font.Face, ...); the parameters "report.<column>" are columns of the Report row.

CREATE TABLE "Report" (
  "ListID" varchar(255) NOT NULL,
  "Name" varchar(255),
  "TxnType" varchar(255),
  "Size" varchar(255),
  "isDefault" tinyint DEFAULT 0,
  "isActive" tinyint DEFAULT 1,
  "isRoot" tinyint DEFAULT 0,
  "inUse" tinyint DEFAULT 0,
  "Zoom" int,
  "PaperSize" int,
  "Orientation" int,
  "Scale" int,
  "isUseSetting" tinyint DEFAULT 0,
  "Logo" longblob,
  "SRD" longblob,
  "SRD_Orig" longblob,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("ListID")
);

CREATE TABLE "ReportSetting" (
  "Report" varchar(255) NOT NULL,
  "LineID" varchar(255),
  "Name" varchar(255) NOT NULL,
  "Value" text,
  PRIMARY KEY ("Report", "Name")
);

DELIMITER //

-- Sets a template's parameter: "report.<column>" on its Report row, any other in ReportSetting.
CREATE PROCEDURE setreportparameter(IN p_report varchar(255), IN p_field varchar(255), IN p_value text)
BEGIN
  DECLARE v_column varchar(255) DEFAULT IF(lower(p_field) LIKE 'report.%', lower(substring(p_field, 8)), NULL);
  IF v_column IS NULL THEN
    INSERT INTO "ReportSetting" ("Report", "Name", "Value") VALUES (p_report, p_field, p_value)
      ON DUPLICATE KEY UPDATE "Value" = VALUES("Value");
  ELSE
    UPDATE "Report" SET
      "Name" = IF(v_column = 'name', p_value, "Name"),
      "TxnType" = IF(v_column = 'txntype', p_value, "TxnType"),
      "Size" = IF(v_column = 'size', p_value, "Size"),
      "isActive" = IF(v_column = 'isactive', p_value, "isActive"),
      "inUse" = IF(v_column = 'inuse', p_value, "inUse"),
      "Zoom" = IF(v_column = 'zoom', p_value, "Zoom"),
      "PaperSize" = IF(v_column = 'papersize', p_value, "PaperSize"),
      "Orientation" = IF(v_column = 'orientation', p_value, "Orientation"),
      "Scale" = IF(v_column = 'scale', p_value, "Scale"),
      "isUseSetting" = IF(v_column = 'isusesetting', p_value, "isUseSetting"),
      "TimeModified" = current_timestamp(3)
      WHERE "ListID" = p_report;
  END IF;
END//

-- A template's parameter as setreportparameter stores it; NULL when it has none.
CREATE FUNCTION getreportparameter(p_report varchar(255), p_field varchar(255)) RETURNS text
BEGIN
  IF lower(p_field) LIKE 'report.%' THEN
    RETURN (SELECT CASE lower(substring(p_field, 8)) WHEN 'name' THEN "Name" WHEN 'txntype' THEN "TxnType" WHEN 'size' THEN "Size"
                     WHEN 'isdefault' THEN "isDefault" WHEN 'isactive' THEN "isActive" WHEN 'isroot' THEN "isRoot" WHEN 'inuse' THEN "inUse"
                     WHEN 'zoom' THEN "Zoom" WHEN 'papersize' THEN "PaperSize" WHEN 'orientation' THEN "Orientation"
                     WHEN 'scale' THEN "Scale" WHEN 'isusesetting' THEN "isUseSetting" END
              FROM "Report" WHERE "ListID" = p_report);
  END IF;
  RETURN (SELECT "Value" FROM "ReportSetting" WHERE "Report" = p_report AND "Name" = p_field);
END//

-- The "print" box of a column (p_field "<object>.screen"): stored, and the object shown or hidden with it.
CREATE PROCEDURE setreportparametervisible(IN p_report varchar(255), IN p_field varchar(255), IN p_value int)
BEGIN
  CALL setreportparameter(p_report, p_field, p_value);
  CALL setreportparameter(p_report, concat(substring_index(p_field, '.', 1), '.Visible'), p_value);
END//

-- Moves a column to position p_order ("<object>.order"); the columns between its old and new place move up or
-- down one, so the order stays 1, 2, 3, ...
CREATE PROCEDURE setreportorder(IN p_report varchar(255), IN p_field varchar(255), IN p_order int)
BEGIN
  DECLARE v_old int DEFAULT (SELECT cast("Value" AS signed) FROM "ReportSetting" WHERE "Report" = p_report AND "Name" = concat(p_field, '.order'));
  IF v_old IS NOT NULL AND v_old <> p_order THEN
    UPDATE "ReportSetting" SET "Value" = cast("Value" AS signed) + IF(v_old < p_order, -1, 1)
      WHERE "Report" = p_report AND "Name" LIKE '%.order' AND "Name" <> concat(p_field, '.order')
        AND cast("Value" AS signed) BETWEEN least(v_old, p_order) AND greatest(v_old, p_order);
  END IF;
  CALL setreportparameter(p_report, concat(p_field, '.order'), p_order);
END//

-- The widths of a template's columns: its default width ("<object>.default_width") for a printed column, 0 for
-- one whose print box is off ("<object>.screen" 0).
CREATE PROCEDURE setreportwidth(IN p_report varchar(255))
  INSERT INTO "ReportSetting" ("Report", "Name", "Value")
    SELECT d."Report", concat(substring_index(d."Name", '.', 1), '.width'), IF(ifnull(s."Value", '1') = '0', '0', d."Value")
      FROM "ReportSetting" d LEFT JOIN "ReportSetting" s ON s."Report" = d."Report" AND s."Name" = concat(substring_index(d."Name", '.', 1), '.screen')
      WHERE d."Report" = p_report AND d."Name" LIKE '%.default\_width'
  ON DUPLICATE KEY UPDATE "Value" = VALUES("Value")//

-- The DataWindow object that prints the template: the ListID of the isRoot template of its TxnType and Size.
CREATE FUNCTION getreportdatawindow(p_report varchar(255)) RETURNS varchar(255)
  RETURN (SELECT r."ListID" FROM "Report" r JOIN "Report" t ON t."ListID" = p_report
          WHERE r."isRoot" = 1 AND upper(r."TxnType") = upper(t."TxnType") AND upper(r."Size") = upper(t."Size") LIMIT 1)//

-- 1 when the template has no layout of its own yet (SRD, kept after its first preview): its preview is then built
-- in full from the settings.
CREATE FUNCTION getreportneedfullrefresh(p_report varchar(255)) RETURNS int
  RETURN (SELECT IF(ifnull(length("SRD"), 0) = 0, 1, 0) FROM "Report" WHERE "ListID" = p_report)//

-- The number of the template's settings whose name is like p_pattern ('label_%', 'comp_logo.Visible').
CREATE FUNCTION isExistsReportObject(p_report varchar(255), p_pattern varchar(255)) RETURNS int
  RETURN (SELECT count(*) FROM "ReportSetting" WHERE "Report" = p_report AND "Name" LIKE p_pattern)//

-- Sets a property (Visible, Color, Font.Face, ...) of every object whose name starts with p_field ('comp_logo',
-- the group 'label_'). With p_field '' (the colour scheme) it changes the objects that have the property.
CREATE PROCEDURE setReportParameterGroup(IN p_report varchar(255), IN p_field varchar(255), IN p_property varchar(255), IN p_value text)
BEGIN
  DECLARE v_like varchar(255) DEFAULT concat(replace(p_field, '_', '\\_'), '%');
  UPDATE "ReportSetting" SET "Value" = p_value
    WHERE "Report" = p_report AND substring_index("Name", '.', 1) LIKE v_like
      AND substring("Name", char_length(substring_index("Name", '.', 1)) + 2) = p_property;
  IF p_field <> '' THEN
    INSERT IGNORE INTO "ReportSetting" ("Report", "Name", "Value")
      SELECT DISTINCT p_report, concat(substring_index("Name", '.', 1), '.', p_property), p_value
        FROM "ReportSetting" WHERE "Report" = p_report AND substring_index("Name", '.', 1) LIKE v_like;
  END IF;
END//

-- The property of the first object whose name starts with p_field, or p_default when none has it.
CREATE FUNCTION getDefaultReportParameter(p_report varchar(255), p_field varchar(255), p_property varchar(255), p_default text) RETURNS text
  RETURN ifnull((SELECT "Value" FROM "ReportSetting"
                 WHERE "Report" = p_report AND substring_index("Name", '.', 1) LIKE concat(replace(p_field, '_', '\\_'), '%')
                   AND substring("Name", char_length(substring_index("Name", '.', 1)) + 2) = p_property
                 ORDER BY "Name" LIMIT 1), p_default)//

-- A name for a copy of the template no template has (case ignored): "Copy of <name>", "Copy (2) of <name>", ...
CREATE FUNCTION generateNewReportName(p_parent varchar(255)) RETURNS varchar(255)
BEGIN
  DECLARE v_name varchar(255) DEFAULT (SELECT "Name" FROM "Report" WHERE "ListID" = p_parent);
  DECLARE v_new varchar(255) DEFAULT concat('Copy of ', v_name);
  DECLARE n int DEFAULT 1;
  WHILE EXISTS (SELECT 1 FROM "Report" WHERE upper("Name") = upper(v_new)) DO
    SET n = n + 1;
    SET v_new = concat('Copy (', n, ') of ', v_name);
  END WHILE;
  RETURN v_new;
END//

-- A copy of the template's row (layout and logo too) under a new ListID and name.
CREATE PROCEDURE copyReport(IN p_parent varchar(255), IN p_new varchar(255), IN p_name varchar(255))
  INSERT INTO "Report" ("ListID", "Name", "TxnType", "Size", "isDefault", "isActive", "isRoot", "inUse", "Zoom", "PaperSize",
                        "Orientation", "Scale", "isUseSetting", "Logo", "SRD", "SRD_Orig")
    SELECT p_new, p_name, "TxnType", "Size", "isDefault", "isActive", "isRoot", "inUse", "Zoom", "PaperSize",
           "Orientation", "Scale", "isUseSetting", "Logo", "SRD", "SRD_Orig"
      FROM "Report" WHERE "ListID" = p_parent//

-- The settings of p_new become those of p_parent (a copy, or "Default" taking the default template's settings).
CREATE PROCEDURE copyReportSettings(IN p_parent varchar(255), IN p_new varchar(255))
BEGIN
  DELETE FROM "ReportSetting" WHERE "Report" = p_new;
  INSERT INTO "ReportSetting" ("Report", "LineID", "Name", "Value")
    SELECT p_new, "LineID", "Name", "Value" FROM "ReportSetting" WHERE "Report" = p_parent;
END//

-- A copied template starts as a user template: not a default, not a root, not in use.
CREATE PROCEDURE setreportdefault(IN p_report varchar(255))
  UPDATE "Report" SET "isDefault" = 0, "isRoot" = 0, "inUse" = 0, "TimeModified" = current_timestamp(3) WHERE "ListID" = p_report//

CREATE PROCEDURE deleteReport(IN p_report varchar(255))
BEGIN
  DELETE FROM "ReportSetting" WHERE "Report" = p_report;
  DELETE FROM "Report" WHERE "ListID" = p_report;
END//

-- How many other templates of the template's TxnType and of size p_size are in use (one per size may be).
CREATE FUNCTION checkReportInUse(p_report varchar(255), p_size varchar(255)) RETURNS int
  RETURN (SELECT count(*) FROM "Report" r JOIN "Report" t ON t."ListID" = p_report
          WHERE r."ListID" <> p_report AND r."inUse" = 1 AND upper(r."TxnType") = upper(t."TxnType") AND upper(r."Size") = upper(p_size))//

-- How many kinds of template of the report (first part of TxnType) are in use: 2 when both are (2 inch and
-- Letter; Sales Order and Invoice for Packing Slip).
CREATE FUNCTION checkReports(p_txntype varchar(255)) RETURNS int
  RETURN (SELECT count(DISTINCT upper("TxnType"), upper("Size")) FROM "Report" WHERE "inUse" = 1 AND token("TxnType", '::', 1) = p_txntype)//

DELIMITER ;
