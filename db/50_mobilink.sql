-- The procedures the MobiLink scripts (009 CAuthorization) call once a handheld is authenticated, with
-- (device id, device name, login, password, os, os version); AUTHSTATUS, WhoActive and WorkPoint are in 00_schema.sql.
-- The device id is the MobiLink user name: WorkPoint.ListID, WhoActive.WorkPoint, SystemMessage.WorkPointID.
DELIMITER //

-- "initiate" synchronization: the device and its user are at work until end_synchronization removes the row.
CREATE PROCEDURE ml_verification(IN p_device_id varchar(128), IN p_device_name varchar(100), IN p_login varchar(128),
                                 IN p_pwd varchar(128), IN p_os varchar(128), IN p_os_version varchar(128))
BEGIN
  DELETE FROM "WhoActive" WHERE "WorkPoint" = p_device_id;
  INSERT INTO "WhoActive" ("WorkPoint", "SystemUser")
    SELECT p_device_id, (SELECT max("ListID") FROM "SystemUser" WHERE "Login" = p_login AND "Password" = p_pwd);
END//

-- "default" synchronization: the device is registered (or renamed and reactivated) as a work point, then at work.
CREATE PROCEDURE ml_register_workpoint(IN p_device_id varchar(128), IN p_device_name varchar(100), IN p_login varchar(128),
                                       IN p_pwd varchar(128), IN p_os varchar(128), IN p_os_version varchar(128))
BEGIN
  IF EXISTS (SELECT 1 FROM "WorkPoint" WHERE "ListID" = p_device_id) THEN
    UPDATE "WorkPoint" SET "Name" = p_device_name, "IsActive" = 1, "TimeModified" = CURRENT_TIMESTAMP(3)
      WHERE "ListID" = p_device_id;
  ELSE
    INSERT INTO "WorkPoint" ("ListID", "Name", "IsActive") VALUES (p_device_id, p_device_name, 1);
  END IF;
  CALL ml_verification(p_device_id, p_device_name, p_login, p_pwd, p_os, p_os_version);
END//

DELIMITER ;
