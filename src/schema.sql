-- Schema and seed data applied by the SQL Server stand-in (stubs/SqlServer) to every new database,
-- the central one (C333417_consolida) and the company ones alike: the tables the program reads and no code of it creates.
-- T-SQL as the program would send it; other parts append their CREATE TABLEs below.

-- users: nick/pwd of the login, dirdata = company key, dominio = company database connection string,
-- permisos = one '1'/'2' per module (Form1.5.cs)
CREATE TABLE accesos (
  consecutivo int IDENTITY(1,1) NOT NULL,
  nick varchar(50), pwd varchar(50), nombre varchar(100), status varchar(10),
  dirdata varchar(50), dominio varchar(250), permisos varchar(50), serie varchar(10), sucursal varchar(50),
  almacen varchar(50), departamento varchar(50), direccion varchar(150), colonia varchar(100), ciudad varchar(100),
  estado varchar(50), cp varchar(10), telefonos varchar(50), cuenta varchar(30), tipolectura varchar(10),
  descxptovta varchar(20), emailuser varchar(100), nickreporta varchar(50), agrupacion varchar(50),
  logout datetime, seguridad int, comentaticket varchar(250), empresa varchar(150), cambioprecios varchar(10),
  botonptovta varchar(10), despuesventa_altaauto varchar(10));

-- company data; timbres = stamp balance bought from the vendor (a purchase check: stays 0 here)
CREATE TABLE empresa (
  dirdata varchar(50), usuario varchar(50), razonsocial varchar(250), rfc varchar(15), curp varchar(20),
  direccion varchar(150), colonia varchar(100), ciudad varchar(100), estado varchar(50), cp varchar(10),
  telefonos varchar(50), email varchar(100), ligafe varchar(250), imprimirlogo varchar(2), timbres int,
  tablafactura varchar(50), ctaisr varchar(20), ctaivapp varchar(20), ctaventas varchar(20), ctachassale varchar(20),
  zonasmg varchar(10), compraivafavor varchar(10),
  factorsalario decimal(18,4), gastosmedicos decimal(18,4), invalidez decimal(18,4), otrofac decimal(18,4),
  prestaciondinero decimal(18,4), patron_cesantia decimal(18,4), patron_dinero decimal(18,4),
  patron_gastosmedicos decimal(18,4), patron_guarderia decimal(18,4), patron_hasta decimal(18,4),
  patron_infonavit decimal(18,4), patron_invalidez decimal(18,4), patron_mas decimal(18,4),
  patron_prestacion decimal(18,4), patron_seguroretiro decimal(18,4));

-- invoice folios: Venta_Mostrador inserts ('PTOVTA') into empresa.tablafactura and reads @@IDENTITY
CREATE TABLE folios_factura (folio int IDENTITY(1,1) NOT NULL, origen varchar(20));

-- orders and invoices, one row per item (Form1 dashboard, Venta_Mostrador, pedido, Module1)
CREATE TABLE pedidos (
  id int IDENTITY(1,1) NOT NULL, nopedido int, nofactura int, nocliente int, nombrecliente varchar(244), rfc varchar(15),
  linea int, slinea int, codigo varchar(30), clave varchar(20), descripcion varchar(1000), descripus varchar(255),
  unidad varchar(50), cantidad decimal(18,4), costo decimal(18,4), precio1 decimal(18,6), precio2 decimal(18,4),
  precio3 decimal(18,4), margen decimal(18,4), maximo decimal(18,4), minimo decimal(18,4), existencia decimal(18,4),
  iva decimal(12,4), ivaretenido decimal(18,2), isr decimal(18,2), isrretenido decimal(18,2), cedular decimal(18,4),
  impuesto varchar(10), tipofactor varchar(20), pago decimal(18,4), sumpago decimal(18,2), nvomto decimal(18,2),
  paridad decimal(18,4), totparidad decimal(18,4), moneda varchar(50), metodopago varchar(50), formapago varchar(50),
  diascred int, credito decimal(18,4), fechaalta datetime, fechafactura datetime, fechaultmov datetime,
  fechaentrega datetime, fecha_autorizada datetime, fecha_upload datetime, tipo varchar(50), serie varchar(50),
  qserie varchar(50), seriefac varchar(50), noserie varchar(50), uuid varchar(50), timbrado varchar(50),
  factshcp varchar(50), version varchar(10), obsoleto varchar(2), marca varchar(50), modelo varchar(50),
  concatena varchar(160), nick varchar(50), usuario varchar(50), almacen varchar(50), ubicacion varchar(100),
  backorder decimal(18,4), entregada decimal(18,4), solicitado decimal(18,4), descp decimal(12,2), desct decimal(12,2),
  desc2 decimal(12,2), desc3 decimal(12,2), umprov decimal(15,4), costoprov decimal(15,4), cantcliente decimal(18,2),
  centrocosto int, claveoc varchar(12), cuenta varchar(20), segcoment varchar(200), nopoliza int,
  global varchar(2), periocidad varchar(20), mes varchar(20), anio varchar(4), titulo varchar(250), usocfdi varchar(10),
  iva4 decimal(18,4), descuentodiva decimal(18,4), mtoseg decimal(18,2), seglinea varchar(250), line_desc varchar(100),
  marcanum int);

-- accounting entry lines (Form1 dashboard, Compras3, cobranza; maketables only ALTERs it)
CREATE TABLE poliza_itemIII (
  numid bigint IDENTITY(1,1) NOT NULL, nopoliza int, referencia varchar(250), cuenta varchar(20), debe decimal(18,2), haber decimal(18,2), fecha datetime,
  descripcion varchar(200), desccta varchar(200), agencia varchar(250), noprov int, proveedor varchar(250),
  nocheque varchar(20), usuario varchar(30), tc decimal(18,4), beneficiario varchar(80), namebenef varchar(250),
  bancoorigen varchar(4), bancodestino varchar(4), cuentadestino varchar(20), metodopago varchar(40),
  moneda varchar(20), UUID varchar(50), uuid2 varchar(50), id int, tipocta varchar(10), nick varchar(30),
  nofactura bigint, serie varchar(40), pago decimal(18,2), paridad decimal(18,4), iva decimal(18,2),
  totparidad decimal(18,2), cxp decimal(18,2), fechafac datetime, fechapago datetime, iva16 decimal(18,2),
  iva0 decimal(18,2), ivaex decimal(18,2), rfctv varchar(15), vercfdi varchar(4), diascred int, monto decimal(18,2),
  venta decimal(18,2), cadena varchar(50), facturacomp varchar(20), seriecomp varchar(20), fechacomp datetime);

-- SAT list of taxpayers with non-existent operations (Form1 help tree "Buscar RFC en BlackList")
CREATE TABLE blacklist (rfc varchar(15), nombre varchar(250), situacion varchar(50));

-- program version shown at login (empresa "version" button writes it)
CREATE TABLE versiones (version varchar(20));

-- FTP server and password (Licencias, Schedule); the server is this machine's FTP stand-in
CREATE TABLE pwd_ftp (servidor varchar(100), elpwd varchar(50));

-- seed: one company and one user with every permission
INSERT INTO empresa (dirdata, usuario, razonsocial, rfc, curp, direccion, colonia, ciudad, estado, cp, telefonos, email,
  ligafe, imprimirlogo, timbres, tablafactura, ctaisr, ctaivapp, ctaventas, ctachassale, zonasmg, compraivafavor,
  factorsalario, gastosmedicos, invalidez, otrofac, prestaciondinero, patron_cesantia, patron_dinero, patron_gastosmedicos,
  patron_guarderia, patron_hasta, patron_infonavit, patron_invalidez, patron_mas, patron_prestacion, patron_seguroretiro)
VALUES ('DEMO', 'DEMO', 'EMPRESA DEMO SA DE CV', 'EDE010101AB1', '', 'AV. REFORMA 100', 'CENTRO', 'MONTERREY', 'NUEVO LEON',
  '64000', '8100000000', 'facturacion@demo.example', '', 'SI', 0, 'folios_factura', 'Si', 'No', '', '', 'A', '25',
  1.0452, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

INSERT INTO accesos (nick, pwd, nombre, status, dirdata, dominio, permisos, serie, sucursal, almacen, departamento,
  emailuser, tipolectura, seguridad)
VALUES ('admin', 'admin', 'ADMINISTRADOR', 'Activo', 'DEMO', 'Server=127.0.0.1;Database=demo;User ID=sa;Password=sa;',
  '111111111111111111111111111111', 'A', 'MATRIZ', 'MATRIZ', 'Ventas', 'admin@demo.example', 'PA', 1);

INSERT INTO versiones (version) VALUES ('1.0');

INSERT INTO pwd_ftp (servidor, elpwd) VALUES ('127.0.0.1', 'ftp');

-- trial balance by account and month (milibreria.getbalanza / makebalanzamonto add each entry's debe and haber)
CREATE TABLE balanza (usuario varchar(30), cuenta varchar(30), anio varchar(4), mes int, debe decimal(18,2), haber decimal(18,2));

-- ordencompra (issue 12): purchase orders, one row per item (Program.2.cs creartablas.articul_compras holds this
-- CREATE but nothing calls it; rfc is written and read by ordencompra and was missing from it)
CREATE TABLE orden_compra (
  id int, LINEA int, SLINEA int, FECHAALTA datetime, CODIGO varchar(30), COSTO decimal(8,4), DESCRIPCION varchar(1000),
  PRECIO1 decimal(18,6), PRECIO2 decimal(18,4), PRECIO3 decimal(18,4), OBSOLETO varchar(2), IVA decimal(12,2),
  MARGEN decimal(8,4), FECHAULTMOV datetime, TIPO varchar(50), MAXIMO decimal(8,4), MINIMO decimal(8,4),
  NOSERIE varchar(50), existencia decimal(15,4), serie varchar(50), marca varchar(50), modelo varchar(50),
  concatena varchar(160), nick varchar(50), cantidad decimal(12,2), nopedido int, nocliente int,
  nombrecliente varchar(244), nofactura int, fechafactura datetime, backorder decimal(18,4), fechaentrega datetime,
  diascred int, UNIDAD varchar(50), metodopago varchar(50), formapago varchar(50), qserie varchar(50),
  CREDITO decimal(8,4), timbrado varchar(50), factshcp varchar(50), almacen varchar(50), UUID varchar(50),
  entregada decimal(8,4), Moneda varchar(50), ivaretenido decimal(18,2), isr decimal(12,2), isrretenido decimal(18,2),
  cedular decimal(8,4), solicitado decimal(8,4), usuario varchar(50), pago decimal(8,4), paridad decimal(8,4),
  totparidad decimal(8,4), descripus varchar(255), descp decimal(12,2), desct decimal(12,2), desc2 decimal(12,2),
  desc3 decimal(12,2), umprov decimal(15,4), costoprov decimal(15,4), cantcliente decimal(18,2), centrocosto int,
  claveoc varchar(12), cuenta varchar(20), segcoment varchar(200), rfc varchar(15));

-- ordencompra: capture rows of a purchase order ("Nvo Renglon")
CREATE TABLE articul_captura_compras (
  usuario varchar(30), id int, nick varchar(50), moneda varchar(50), codigo varchar(30), descripcion varchar(1000),
  precio1 decimal(18,6), iva decimal(12,2), cantidad decimal(18,4), unidad varchar(50), isr decimal(12,2));

-- ordencompra: customs numbers (pedimentos) of a service order
CREATE TABLE pedimentos (noos bigint, pedimento varchar(50));

-- ordencompra "Autoriza y Genera Poliza" writes the payable; Compras3 pays it
CREATE TABLE compras_autorizadas (
  fechaalta datetime, nocliente int, nombrecliente varchar(244), nofactura bigint, fechafactura datetime,
  factshcp varchar(50), iva decimal(18,2), precio1 decimal(18,6), pago decimal(18,2), totparidad decimal(18,2),
  usuario varchar(30), UUID varchar(50), descripus varchar(255), paridad decimal(18,4), nopedido int,
  qserie varchar(50), marca varchar(50), modelo varchar(250), moneda varchar(50));

-- supplier price list per article (ordencompra receipts, Compras3)
CREATE TABLE articulo_proveedor (
  idart int, descripcion varchar(1000), noprov int, proveedor varchar(250), codprov varchar(50), precio decimal(18,4),
  usuario varchar(30), rfc varchar(15), cuenta varchar(20), desccuenta varchar(200));

-- requisitions looked up from ordencompra (button14)
CREATE TABLE requisiciones (llave varchar(30), usuarios varchar(100));

-- unidades (flotilla): tablas que leen sus trabajos y que ningún código del programa crea
CREATE TABLE unidades (consecutivo int IDENTITY(1,1), unidad varchar(100), tipo varchar(50), placas varchar(20), noeconomico varchar(20), km float, usuario varchar(50), vin varchar(60), num_empleado1 varchar(20), nombre1 varchar(150), marca varchar(50), submarca varchar(50), modelo varchar(50), serie varchar(60), motor varchar(60), permisosct varchar(60), cil float, transmision varchar(30), combustible varchar(30), tcfolio varchar(50), fechatc datetime, iave varchar(50), segmento varchar(50), largo float, ancho float, alto float, capacidad float, numejes float, numllantas int, captanque float, rend_cargado float, rend_vacio float, aseguradora varchar(100), tel_aseguradora varchar(30), num_seguro varchar(50), vence datetime, fisiomecanica varchar(50), verifica_inicio datetime, verifica_vence datetime, activo varchar(20), configvehicular varchar(20), subtiporem varchar(20), servtime datetime, nosiniestro varchar(50), permisosct2 varchar(60), factivo datetime);
CREATE TABLE unidades_veificacion_fisica (noeconomico varchar(20), fecha datetime, nick varchar(50), vencimiento datetime, nodoc varchar(80), proxima int, consecutivo int IDENTITY(1,1));
CREATE TABLE poliza_seguro (consecutivo int IDENTITY(1,1), noeconomico varchar(20), nick varchar(50), poliza varchar(50), aseguradora varchar(100), plan_contrato varchar(100), inciso varchar(50), inciso_inicio datetime, vence datetime, tel_aseguradora varchar(30), monto float);
CREATE TABLE control_unidades (consecutivo int IDENTITY(1,1), usuario varchar(50), noeconomico varchar(20), fecha datetime, km float, concepto varchar(100), kmcaptura float);
-- catálogos del SAT de la Carta Porte: c_ConfigAutotransporte y c_SubTipoRem (algunas claves)
CREATE TABLE config_transporte (clave varchar(10), descripcion varchar(250));
INSERT INTO config_transporte (clave, descripcion) VALUES ('C2', 'Camión Unitario (2 llantas en el eje delantero y 4 llantas en el eje trasero)');
INSERT INTO config_transporte (clave, descripcion) VALUES ('C3', 'Camión Unitario (2 llantas en el eje delantero y 6 o 8 llantas en los dos ejes traseros)');
INSERT INTO config_transporte (clave, descripcion) VALUES ('T2S1', 'Tractocamión Articulado (2 ejes) con semirremolque de 1 eje');
INSERT INTO config_transporte (clave, descripcion) VALUES ('T3S2', 'Tractocamión Articulado (3 ejes) con semirremolque de 2 ejes');
INSERT INTO config_transporte (clave, descripcion) VALUES ('T3S3', 'Tractocamión Articulado (3 ejes) con semirremolque de 3 ejes');
INSERT INTO config_transporte (clave, descripcion) VALUES ('T3S2R4', 'Tractocamión Doblemente Articulado (3 ejes) con semirremolque de 2 ejes y remolque de 4 ejes');
CREATE TABLE SubTipoRem (clave varchar(10), descripcion varchar(150));
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR001', 'Caballete');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR002', 'Caja');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR003', 'Caja Abierta');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR004', 'Caja Cerrada');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR006', 'Caja Refrigerada');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR007', 'Caja Seca');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR021', 'Plataforma');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR028', 'Tanque');
INSERT INTO SubTipoRem (clave, descripcion) VALUES ('CTR029', 'Tolva');

-- empresa (issue 8): catálogos que empresa lee. regimen_fiscal (c_RegimenFiscal del SAT, base central) llena el combo
-- "regimen"; metodopago y monedas se copian a la base "administracion" (button2). metodopago: empresa lee id,
-- nomina.cs lee clave.
CREATE TABLE regimen_fiscal (c_regimenfiscal varchar(5), descripcion varchar(250));
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('601', 'General de Ley Personas Morales');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('603', 'Personas Morales con Fines no Lucrativos');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('605', 'Sueldos y Salarios e Ingresos Asimilados a Salarios');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('606', 'Arrendamiento');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('612', 'Personas Físicas con Actividades Empresariales y Profesionales');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('616', 'Sin obligaciones fiscales');
INSERT INTO regimen_fiscal (c_regimenfiscal, descripcion) VALUES ('626', 'Régimen Simplificado de Confianza');
CREATE TABLE metodopago (id int, clave varchar(5), descripcion varchar(100));
INSERT INTO metodopago (id, clave, descripcion) VALUES (1, 'PUE', 'Pago en una sola exhibición');
INSERT INTO metodopago (id, clave, descripcion) VALUES (2, 'PPD', 'Pago en parcialidades o diferido');
CREATE TABLE monedas (nom varchar(5), nommoneda varchar(100));
INSERT INTO monedas (nom, nommoneda) VALUES ('MXN', 'Peso Mexicano');
INSERT INTO monedas (nom, nommoneda) VALUES ('USD', 'Dolar americano');

-- aptitudpsico (issue 21): drivers' medical aptitude records; no code of the program creates this table
CREATE TABLE apto_psico (rfc varchar(13), aptono varchar(30), dateexamen datetime, dateini datetime, datefin datetime, nick varchar(60));
