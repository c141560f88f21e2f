-- Tablas de la base de Access c:\galbelix\data.mdb en su forma mas simple: la DIOT que ctrlftp llena con "DIOT a Access"
-- (button22 -> insertarmdb). El sustituto de Jet (OleDbConnection.cs) abre el .mdb como archivo SQLite; la crean ./start y
-- la prueba que la usa.
CREATE TABLE diot (uuid varchar(50), rfc varchar(20), impuesto varchar(5), tasaocuota varchar(20), importe float, base float, fecha varchar(20), regimen varchar(10), pago varchar(20), fecha_pago varchar(20));
