-- Schema and starting rows of hksswvendor.db. Rebuild: sqlite3 hksswvendor.db < hksswvendor.sql
CREATE TABLE setting1 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting2 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting3 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting4 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting5 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting6 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting7 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting8 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting9 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting10 (id INTEGER PRIMARY KEY, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE product (ProductCode TEXT, ProductName TEXT, Barcode TEXT, DrainNo INTEGER, UnitPrice TEXT, CostHK TEXT, ToMail TEXT, StocksOnHand TEXT, Quantity TEXT, p01 TEXT, p02 TEXT, p03 TEXT, OrderDate TEXT, Delivery TEXT);
CREATE TABLE sale (InvoiceNo TEXT, InvoiceDate TEXT, ProductNo TEXT, Price TEXT, ProductName TEXT, ProductModel TEXT, PaymentMethod TEXT, ProductQty TEXT, PCName TEXT, companyName TEXT, location TEXT, myIP TEXT);
CREATE TABLE driveboard (DriveBoardID INTEGER PRIMARY KEY, ComPort TEXT, Baud INTEGER, Address INTEGER, StartCargo INTEGER, EndCargo INTEGER);

-- Fixed setting ids that the editor and the windows read or write.
INSERT INTO setting1 (id, name, group1, vkey) SELECT column1, column1, '', '' FROM (VALUES (1),(2),(3),(4),(7),(8),(9),(10),(11),(12),(15),(16),(17),(18),(19),(20),(21),(22),(23),(25),(26),(27),(28),(29),(30),(31),(32),(36),(37),(38),(39),(41),(42),(43),(45),(46),(47),(48),(49),(50),(51),(52),(53),(55),(56),(57),(58),(59),(60),(61),(62),(63),(65),(66),(67),(68),(69),(87),(90),(93),(97),(100),(103),(107),(110),(113),(127),(176),(177),(253),(362),(388),(389),(390),(391),(392),(393),(395),(396),(397),(398),(399),(500),(501),(550),(562),(569),(576),(577),(581),(582),(583),(584),(585),(586),(587),(588),(589));
-- The login password starts as the updater's default.
UPDATE setting1 SET vkey = '0000' WHERE id = 581;

-- Layout blocks: tiles 10100-13000 (+1..+9, +51..+60), QR 20100-21100 (+1..+5, +57),
-- labels 30100-33000 and text boxes 40100-40800 (+1..+9, +53, +57).
CREATE TEMP TABLE layout (id INTEGER, vkey TEXT);
WITH RECURSIVE n(k) AS (SELECT 0 UNION ALL SELECT k + 1 FROM n WHERE k < 60),
blocks(base, tile) AS (SELECT 10100 + 100 * k, k FROM n WHERE k < 30
    UNION ALL SELECT 20100 + 100 * k, NULL FROM n WHERE k < 11
    UNION ALL SELECT 30100 + 100 * k, NULL FROM n WHERE k < 30
    UNION ALL SELECT 40100 + 100 * k, NULL FROM n WHERE k < 8)
INSERT INTO layout SELECT base + k, CASE WHEN tile IS NULL THEN ''
        WHEN k = 1 THEN 890 + 110 * (tile % 6) WHEN k = 2 THEN 200 + 90 * (tile / 6)
        WHEN k = 4 THEN 80 WHEN k = 5 THEN 100 WHEN k = 57 THEN 1 WHEN k = 51 THEN 'P' || printf('%02d', tile + 1) ELSE '' END
    FROM blocks, n
    WHERE k BETWEEN 1 AND 60 AND (
        (base < 20000 AND (k <= 9 OR k >= 51))
        OR (base BETWEEN 20000 AND 29999 AND (k <= 5 OR k = 57))
        OR (base >= 30000 AND (k <= 9 OR k = 53 OR k = 57)));
INSERT INTO setting1 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting2 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting3 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting4 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting5 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting6 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting7 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting8 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting9 SELECT id, id, '', vkey FROM layout;
INSERT INTO setting10 SELECT id, id, '', vkey FROM layout;

-- One product per tile: DrainNo 1-30, barcode as named in the tile's +51 row.
WITH RECURSIVE n(k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM n WHERE k < 30)
INSERT INTO product (ProductCode, ProductName, Barcode, DrainNo, UnitPrice, CostHK, ToMail, StocksOnHand, Quantity, p01, p02, p03, OrderDate, Delivery)
    SELECT '', '', 'P' || printf('%02d', k), k, '', '', '', '', '', '', '', '', '', '' FROM n;

INSERT INTO driveboard (DriveBoardID, ComPort, Baud, Address, StartCargo, EndCargo) VALUES (1, 'COM1', 9600, 1, '', '');
