-- Schema and starting rows of hksswvendor.db. Rebuild: sqlite3 hksswvendor.db < hksswvendor.sql
CREATE TABLE setting1 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting2 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting3 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting4 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting5 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting6 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting7 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting8 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting9 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE setting10 (id INTEGER, name TEXT, group1 TEXT, vkey TEXT);
CREATE TABLE product (ProductCode TEXT, ProductName TEXT, Barcode TEXT, DrainNo INTEGER, UnitPrice TEXT, CostHK TEXT, ToMail TEXT, StocksOnHand TEXT, Quantity TEXT, p01 TEXT, p02 TEXT, p03 TEXT, OrderDate TEXT, Delivery TEXT);
CREATE TABLE sale (InvoiceNo TEXT, InvoiceDate TEXT, ProductNo TEXT, Price TEXT, ProductName TEXT, ProductModel TEXT, PaymentMethod TEXT, ProductQty TEXT, PCName TEXT, companyName TEXT, location TEXT, myIP TEXT);
CREATE TABLE TransactionDetails (ProductNo TEXT, ProductModel TEXT, ProductName TEXT, Barcode TEXT, Price TEXT);
CREATE TABLE driveboard (DriveBoardID INTEGER PRIMARY KEY, ComPort TEXT, Baud INTEGER, Address INTEGER, StartCargo INTEGER, EndCargo INTEGER);

-- Fixed setting ids that the editor and the windows read or write.
INSERT INTO setting1 (id, name, group1, vkey) SELECT column1, column1, '', '' FROM (VALUES (1),(2),(3),(4),(7),(8),(9),(10),(11),(12),(15),(16),(17),(18),(19),(20),(21),(22),(23),(25),(26),(27),(28),(29),(30),(31),(32),(36),(37),(38),(39),(41),(42),(43),(45),(46),(47),(48),(49),(50),(51),(52),(53),(55),(56),(57),(58),(59),(60),(61),(62),(63),(65),(66),(67),(68),(69),(87),(90),(93),(97),(100),(103),(107),(110),(113),(127),(176),(177),(253),(362),(388),(389),(390),(391),(392),(393),(395),(396),(397),(398),(399),(500),(501),(550),(562),(569),(576),(577),(581),(582),(583),(584),(585),(586),(587),(588),(589));
-- The login password starts as the updater's default; the payment page's fixed password is 1234.
UPDATE setting1 SET vkey = '0000' WHERE id = 581;
UPDATE setting1 SET vkey = '1234' WHERE id = 12;

-- Layout blocks, the same on every page. Tiles 10100-13000 (+1..+9, +51..+60), five rows of six:
-- the placeholder picture (+6, sold out +7), product k's barcode (+51), sold through the payment
-- page with dispense and receipt (+58, +59, +60). QR 20100-21100 (+1..+5, +57): hidden. Labels
-- 30100-33000 (+1..+9, +53, +57): the product's name under each tile. Text boxes 40100-40800
-- (same offsets): search (focused), test key, product number, name and price shown, the rest hidden.
CREATE TEMP TABLE layout (id INTEGER, vkey TEXT);
WITH RECURSIVE n(k) AS (SELECT 0 UNION ALL SELECT k + 1 FROM n WHERE k < 60),
blocks(base, tile, x, y, h, w, v6, v7, focus, shown) AS (
    SELECT 10100 + 100 * k, k, 890 + 110 * (k % 6), 200 + 90 * (k / 6), 60, 100,
        'pack://application:,,,/placeholder.png', 'pack://application:,,,/placeholder.png', '', 1 FROM n WHERE k < 30
    UNION ALL SELECT 20100 + 100 * k, NULL, '', '', '', '', '', '', '', 0 FROM n WHERE k < 11
    UNION ALL SELECT 30100 + 100 * k, NULL, 890 + 110 * (k % 6), 260 + 90 * (k / 6), 25, 100,
        'Item ' || printf('%02d', k + 1), 14, 0, 1 FROM n WHERE k < 30
    UNION ALL SELECT column1, NULL, column2, column3, 30, column4, '', 16, column5, column6 FROM (VALUES
        (40100, 560, 20, 300, 1, 1), (40200, 1600, 460, 200, 0, 0), (40300, 150, 100, 120, 0, 1),
        (40400, 20, 20, 200, 0, 0), (40500, 20, 100, 120, 0, 1), (40600, 20, 140, 250, 0, 1),
        (40700, 1600, 500, 200, 0, 1), (40800, 230, 20, 200, 0, 0)))
INSERT INTO layout SELECT base + k, CASE WHEN k = 1 THEN x WHEN k = 2 THEN y WHEN k = 4 THEN h
        WHEN k = 5 THEN w WHEN k = 6 THEN v6 WHEN k = 7 THEN v7
        WHEN k = 8 AND base > 30000 THEN 'Black' WHEN k = 9 AND base > 30000 THEN 'White'
        WHEN k = 51 THEN 1001 + tile WHEN k = 53 THEN focus WHEN k = 57 THEN shown WHEN k >= 58 THEN 1 ELSE '' END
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

-- Page 1: tile 27 is free, 28 stores into the locker of barcode 1028, 29 takes out of it, 30 jumps
-- to page 2.
UPDATE setting1 SET vkey = '' WHERE id IN (12758, 12759, 12760);
UPDATE setting1 SET vkey = '1' WHERE id IN (12852, 12954, 13055);
UPDATE setting1 SET vkey = '2' WHERE id = 13056;
UPDATE setting1 SET vkey = '1028' WHERE id = 12951;
UPDATE setting1 SET vkey = CASE id WHEN 32706 THEN 'Free' WHEN 32806 THEN 'Store' WHEN 32906 THEN 'Take out' ELSE 'Page 2' END
    WHERE id IN (32706, 32806, 32906, 33006);

-- One product per tile: barcode 1000 + DrainNo, as named in the tile's +51 row; product 26 is sold out.
WITH RECURSIVE n(k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM n WHERE k < 30)
INSERT INTO product (ProductCode, ProductName, Barcode, DrainNo, UnitPrice, CostHK, ToMail, StocksOnHand, Quantity, p01, p02, p03, OrderDate, Delivery)
    SELECT 'P' || printf('%02d', k), 'Item ' || printf('%02d', k), 1000 + k, k, '10', '', '', '', CASE k WHEN 26 THEN '0' ELSE '10' END, '', '', '', '', '' FROM n;

INSERT INTO driveboard (DriveBoardID, ComPort, Baud, Address, StartCargo, EndCargo) VALUES (1, 'COM1', 9600, 1, '', '');
