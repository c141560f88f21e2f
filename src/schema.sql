-- Schema and seed data applied by the SQL Server stand-in (stubs/SqlServer) to every new database,
-- the central one (C333417_consolida) and the company ones alike: the tables the program reads and no code of it creates.
-- T-SQL as the program would send it; other parts append their CREATE TABLEs below.

-- users: nick/pwd of the login, dirdata = company key, dominio = company database connection string,
-- permisos = one '1'/'2' per module (Form1.Acceso.cs)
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
  factorsalario decimal(18,4), gastosmedicos decimal(18,5), invalidez decimal(18,5), otrofac decimal(18,5),
  prestaciondinero decimal(18,5), patron_cesantia decimal(18,4), patron_dinero decimal(18,4),
  patron_gastosmedicos decimal(18,4), patron_guarderia decimal(18,4), patron_hasta decimal(18,4),
  patron_infonavit decimal(18,4), patron_invalidez decimal(18,4), patron_mas decimal(18,4),
  patron_prestacion decimal(18,4), patron_seguroretiro decimal(18,4),
  Myhost varchar(100), emailsmtp varchar(100), pwdsmtp varchar(50), EnableSsl varchar(2),
  userpacs varchar(250), clavepacs varchar(250), servicepacs varchar(250));

-- invoice folios: Venta_Mostrador inserts ('PTOVTA') into empresa.tablafactura and reads @@IDENTITY
CREATE TABLE folios_factura (nofactura int IDENTITY(1,1) NOT NULL, nick varchar(30));

-- orders and invoices, one row per item (Form1 dashboard, Venta_Mostrador, pedido, Module1)
CREATE TABLE pedidos (
  id int, nopedido int, nofactura int, nocliente int, nombrecliente varchar(244), rfc varchar(15),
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
  patron_guarderia, patron_hasta, patron_infonavit, patron_invalidez, patron_mas, patron_prestacion, patron_seguroretiro,
  Myhost, emailsmtp, pwdsmtp, EnableSsl, userpacs, clavepacs, servicepacs)
VALUES ('DEMO', 'DEMO', 'EMPRESA DEMO SA DE CV', 'EDE010101AB1', '', 'AV. REFORMA 100', 'CENTRO', 'MONTERREY', 'NUEVO LEON',
  '64000', '8100000000', 'facturacion@demo.example', '', 'SI', 0, 'folios_factura', 'Si', 'No', '', '', 'A', '25',
  1.0452, 0.00375, 0.00625, 0.01125, 0.0025, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
  'mail.example', 'facturacion@demo.example', 'correo', 'NO',
  'MQAzADgAMQAzADYAMQAzADgAMAA5ADYAMAA5ADgAMAA5ADYAMAA5ADgAMAA5ADYAMAA5ADgAMQAzADAAMQAzADIAMAA5ADgA',
  'MQA2ADAAMQAzADAAMQAzADQAMQA5ADAAMQA2ADAAMQAzADAAMQA2ADYAMQA2ADYAMQA3ADQAMQA1ADgAMQA2ADQAMQAzADYA', 'MAA5ADgA');

INSERT INTO accesos (nick, pwd, nombre, status, dirdata, dominio, permisos, serie, sucursal, almacen, departamento,
  emailuser, tipolectura, seguridad)
VALUES ('admin', 'admin', 'ADMINISTRADOR', 'Activo', 'DEMO', 'Server=127.0.0.1;Database=demo;User ID=sa;Password=sa;',
  '111111111111111111111111111111', 'A', 'MATRIZ', 'MATRIZ', 'Ventas', 'admin@demo.example', 'PA', 1);

INSERT INTO versiones (version) VALUES ('1.0');

INSERT INTO pwd_ftp (servidor, elpwd) VALUES ('127.0.0.1', 'ftp');

-- trial balance by account and month (milibreria.getbalanza / makebalanzamonto add each entry's debe and haber)
CREATE TABLE balanza (usuario varchar(30), cuenta varchar(30), anio varchar(4), mes int, debe decimal(18,2), haber decimal(18,2));

-- ordencompra: purchase orders, one row per item (creartablas.cs creartablas.articul_compras holds this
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

-- empresa: catálogos que empresa lee. regimen_fiscal (c_RegimenFiscal del SAT, base central) llena el combo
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

-- aptitudpsico: drivers' medical aptitude records; no code of the program creates this table
CREATE TABLE apto_psico (rfc varchar(13), aptono varchar(30), dateexamen datetime, dateini datetime, datefin datetime, nick varchar(60));

-- PAC: opciones de factura electrónica de la empresa (Module1/Module2.leer datos, Venta_Mostrador, cobranza, nomina):
-- nombres de los archivos del CSD en StartupPath\PKI\<DirDatos>\ y sus contraseñas (los hace stubs/Pac/csd.sh; CSD de prueba)
CREATE TABLE opcionesfe (
  usuario varchar(50), certificado varchar(250), llaveprivada varchar(250), contraseñallaveprivada varchar(100),
  carpetaalmacenxml varchar(250), archivopfx varchar(250), contraseñapfx varchar(100), regimenfiscal varchar(250),
  regimenfcode varchar(10), lugardeexpedicion varchar(10), versionfe varchar(10), ffirma datetime, fcsd datetime);

INSERT INTO opcionesfe (usuario, certificado, llaveprivada, contraseñallaveprivada, carpetaalmacenxml, archivopfx, contraseñapfx,
  regimenfiscal, regimenfcode, lugardeexpedicion, versionfe)
VALUES ('DEMO', 'csd.cer', 'csd.key', '12345678a', 'XML', 'csd.pfx', '12345678a', 'General de Ley Personas Morales', '601', '64000', '4.0');

-- empleados (nom_empleados): ninguna parte del programa la crea; unidades lee los operadores (puesto OPERADOR) y copia la tabla
-- completa del servidor de respaldo con estas columnas (las de su INSERT); num_empleado es la llave que usan los combos
CREATE TABLE nom_empleados (num_empleado int IDENTITY(1,1), nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime);

-- enlace: its transfer writes articulo_proveedor.tiempoentrega (enlace.cs "insert into articulo_proveedor")
ALTER TABLE articulo_proveedor ADD tiempoentrega int;

-- nomina: copias de nom_empleados para el calculo, la historia, los cancelados, el respaldo y el aguinaldo
-- (mismas columnas y orden que nom_empleados: el programa copia con insert ... select *), incidencias, periodos, percepciones
-- y deducciones grabadas, catalogos del SAT y tablas de ISR/subsidio/salario minimo/vacaciones que la nomina lee (tambien por la
-- conexion central, readdataset2(...,2)); las quincenas 2026 de la empresa sembrada (nom_periodo: ningun codigo las escribe).
-- nom_empleados ya la crea unidades (arriba); la nomina lee ademas estas columnas (las del calculo del periodo)
ALTER TABLE nom_empleados ADD fecha_ini datetime;
ALTER TABLE nom_empleados ADD fecha_fin datetime;
ALTER TABLE nom_empleados ADD excep1num decimal(18,2);
ALTER TABLE nom_empleados ADD excep1nom varchar  (50);
ALTER TABLE nom_empleados ADD excep2num decimal(18,2);
ALTER TABLE nom_empleados ADD excep2nom varchar  (50);
ALTER TABLE nom_empleados ADD excep3num decimal(18,2);
ALTER TABLE nom_empleados ADD excep3nom varchar  (50);
ALTER TABLE nom_empleados ADD excep4num decimal(18,2);
ALTER TABLE nom_empleados ADD excep4nom varchar  (50);
ALTER TABLE nom_empleados ADD totalexcep_deducible decimal (14,2);
ALTER TABLE nom_empleados ADD excep5num decimal(18,2);
ALTER TABLE nom_empleados ADD excep5nom varchar  (50);
ALTER TABLE nom_empleados ADD excep6num decimal(18,2);
ALTER TABLE nom_empleados ADD excep6nom varchar  (50);
ALTER TABLE nom_empleados ADD comentario varchar  (50);
ALTER TABLE nom_empleados ADD FechaPago datetime;
ALTER TABLE nom_empleados ADD consecutivo  int;
ALTER TABLE nom_empleados ADD datedes datetime;
ALTER TABLE nom_empleados ADD datereturn datetime;
CREATE TABLE nom_empleados_calc (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_empleados_historia (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_empleados_historia_cancelados (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_empleados_historia_backup (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_empleados_aguinaldo (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_historia_aguinaldo (num_empleado int, nombre varchar(250), direccion varchar(100), colonia varchar(100), delegacion varchar(100), ciudad varchar(100), estado varchar(100), cp varchar(100), telefono varchar(100), rfc varchar(100), curp varchar(100), imss varchar(100), infonavit varchar(100), sar varchar(100), salariodiario float, pago float, departamento varchar(100), seleccionado varchar(100), activo varchar(100), calculoimss varchar(100), csubempleo float, cisr float, cimss float, sneto float, prestamoinfonavit float, retiroinfonavitSN varchar(100), retiroinfonavit float, saldoinfonavit float, prestaciondinero float, pensionados float, invalidez float, cesentia float, Puesto varchar(100), regimencontratacion varchar(100), banco varchar(100), clabe varchar(100), TipoContrato varchar(100), TipoJornada varchar(100), riesgo varchar(100), Periocidad varchar(100), Timbrado varchar(100), UUID varchar(100), NoFacturaSHCP varchar(100), NoFactura varchar(100), elPassword varchar(100), sdn float, usuario varchar(100), email varchar(100), diasdes varchar(100), diasvac varchar(100), diasagui varchar(100), porvac float, sdi float, facint float, pais varchar(100), tiponomina varchar(100), sindicalizado varchar(100), moneda varchar(100), regpatron varchar(100), forma_infonavit varchar(100), qpago_infonavit float, isrcalculado float, tipopercepcion varchar(100), edocivil varchar(100), sexo varchar(100), beneficiario varchar(100), parentesco varchar(100), fecha_desactivado datetime, fecha_alta datetime, dob datetime, fecha_ini datetime, fecha_fin datetime, excep1num decimal(18,2), excep1nom varchar  (50), excep2num decimal(18,2), excep2nom varchar  (50), excep3num decimal(18,2), excep3nom varchar  (50), excep4num decimal(18,2), excep4nom varchar  (50), totalexcep_deducible decimal (14,2), excep5num decimal(18,2), excep5nom varchar  (50), excep6num decimal(18,2), excep6nom varchar  (50), comentario varchar  (50), FechaPago datetime, consecutivo  int, datedes datetime, datereturn datetime);
CREATE TABLE nom_excepciones (num_empleado int, nombre varchar(60), fecha_ini datetime, fecha_fin datetime, fecha_alta datetime, excep1nom varchar(50), excep1num decimal(18,2), pago decimal(14,2), activo varchar(1), salariodiario decimal(14,2), comentario varchar(50), sneto decimal(14,2), usuario varchar(30), csubempleo decimal(14,2), totalexcep_deducible decimal(14,2), consecutivo int, imssgrabado decimal(14,2), imssexento decimal(14,2), periocidad varchar(15));
CREATE TABLE exepciones_aguinaldo (num_empleado int, nombre varchar(60), fecha_ini datetime, fecha_fin datetime, fecha_alta datetime, excep1nom varchar(50), excep1num decimal(18,2), pago decimal(14,2), activo varchar(1), salariodiario decimal(14,2), comentario varchar(50), sneto decimal(14,2), usuario varchar(30), csubempleo decimal(14,2), totalexcep_deducible decimal(14,2), consecutivo int, imssgrabado decimal(14,2), imssexento decimal(14,2), periocidad varchar(15));
CREATE TABLE nom_periodosII_excepciones (num_empleado int, nombre varchar(60), fecha_ini datetime, fecha_fin datetime, fecha_alta datetime, excep1nom varchar(50), excep1num decimal(18,2), pago decimal(14,2), activo varchar(1), salariodiario decimal(14,2), comentario varchar(50), sneto decimal(14,2), usuario varchar(30), csubempleo decimal(14,2), totalexcep_deducible decimal(14,2), consecutivo int, imssgrabado decimal(14,2), imssexento decimal(14,2), periocidad varchar(15), numper int, fecha_termina datetime);
CREATE TABLE nom_percepciones (id int IDENTITY(1,1), num_empleado int, fecha_ini datetime, fecha_fin datetime, codigo varchar(5), clave varchar(15), concepto varchar(60), grabado decimal(14,2), exento decimal(14,2), horas int, topohoras varchar(2), usuario varchar(30));
CREATE TABLE nom_deducciones (id int IDENTITY(1,1), num_empleado int, fecha_ini datetime, fecha_fin datetime, codigo varchar(5), clave varchar(15), concepto varchar(60), grabado decimal(14,2), exento decimal(14,2), horas int, topohoras varchar(2), usuario varchar(30));
CREATE TABLE nom_periodo (consecutivo int, nomina varchar(15), inicial datetime, final datetime, nodias int, calculada varchar(2), usuario varchar(30));
CREATE TABLE nom_conceptos (num_concepto int, concepto varchar(60), monto decimal(18,2), deducible varchar(2), cuenta varchar(30), descripcion varchar(100), origen varchar(20), tipo varchar(20), xcalc varchar(1), noborrar varchar(2), formula varchar(100), claveshcp varchar(5), clave varchar(15), usuario varchar(30));
CREATE TABLE NivelesAutorizacion (num_empleado int, autoriza1 int, autoriza2 int, autoriza3 int);
CREATE TABLE movimiento_timbres (id int IDENTITY(1,1), fecha_movimiento datetime, notimbres int, tipo_movimiento varchar(20), no_fac_nom varchar(20), UUID varchar(40), pac varchar(20), usuario varchar(30));
CREATE TABLE LogFile (id int IDENTITY(1,1), usuario varchar(30), nick varchar(30), fecha datetime, operacion varchar(255));
CREATE TABLE nom_puestos (consecutivo int IDENTITY(1,1), puesto varchar(30), usuario varchar(30));
CREATE TABLE nom_departamento (departamento varchar(30), usuario varchar(30));
CREATE TABLE centrocostos (id int IDENTITY(1,1), centro varchar(50), cuenta varchar(30), usuario varchar(30));
CREATE TABLE banco (id int IDENTITY(1,1), banco varchar(50), cuenta varchar(30), usuario varchar(30), direccion varchar(100), ciudad varchar(50), estado varchar(50), cp varchar(9), clabe varchar(20), moneda varchar(10), ctacontable varchar(30), desccontable varchar(100), saldofin decimal(18,2));
CREATE TABLE catalogo (cuenta varchar(30), descripcion varchar(100), debe decimal(18,2), haber decimal(18,2), tipo varchar(10), nivel int, capturable varchar(2), grupo varchar(10), concatena varchar(60), nick varchar(30), clase varchar(10), balance varchar(10), perdidayganancia varchar(10), usuario varchar(30), escompras varchar(30), esventas varchar(30), esnomina varchar(30));
CREATE TABLE poliza_item_temp (id int, nopoliza int, cuenta varchar(30), desccta varchar(100), debe decimal(18,2), haber decimal(18,2), usuario varchar(30), tipocta varchar(10), uuid varchar(40), referencia varchar(100));
CREATE TABLE vacaciones_pay (id int IDENTITY(1,1), usuario varchar(30), fechaini datetime, fechafin datetime, no_empleado varchar(10), dias_vac varchar(10), dias_pagados varchar(10), resta varchar(10));
CREATE TABLE estados (pais varchar(3), edo varchar(3), estado varchar(50));
CREATE TABLE cp_tabla (edo varchar(3), cp varchar(5));
CREATE TABLE c_PeriodicidadPago (codigo varchar(2), descripcion varchar(30));
CREATE TABLE c_TipoContrato (clave varchar(2), descripcion varchar(100));
CREATE TABLE c_TipoJornada (clave varchar(2), descripcion varchar(50));
CREATE TABLE C_TipoPercepcion (clave int, descripcion varchar(100));
CREATE TABLE regimen_de_contratacion (clave varchar(2), descripcion varchar(100));
CREATE TABLE riesgo_puesto (clave varchar(2), descripcion varchar(50));
CREATE TABLE catalogo_de_bancos (clave varchar(3), nombrecorto varchar(30));
CREATE TABLE regimenes (id int IDENTITY(1,1), regimen varchar(200), coderegimen varchar(3));
CREATE TABLE nom_smg ([year] varchar(4), a decimal(10,2), b decimal(10,2), uma decimal(10,2), factor decimal(10,4), salario_tope decimal(12,2), fechaini datetime, fechafin datetime);
CREATE TABLE nom_table_subsidio (base decimal(12,2), ls decimal(14,2), cf decimal(12,2), porcentual decimal(6,2), periodo varchar(4), tipobase varchar(3));
CREATE TABLE nom_table_subsidioreal (base decimal(12,2), ls decimal(14,2), cf decimal(12,2), periodo varchar(4), tipobase varchar(3));
CREATE TABLE diasvacaciones (fecha_ini datetime, fecha_fin datetime, inicial int, final int, dias int);
CREATE TABLE leyvacas (aniosini int, aniosfin int, vac int);

INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('01', 'Diario');
INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('02', 'Semanal');
INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('03', 'Catorcenal');
INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('04', 'Quincenal');
INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('05', 'Mensual');
INSERT INTO c_PeriodicidadPago (codigo, descripcion) VALUES ('99', 'Otra Periodicidad');
INSERT INTO c_TipoContrato (clave, descripcion) VALUES ('01', 'Contrato de trabajo por tiempo indeterminado');
INSERT INTO c_TipoContrato (clave, descripcion) VALUES ('02', 'Contrato de trabajo para obra determinada');
INSERT INTO c_TipoContrato (clave, descripcion) VALUES ('03', 'Contrato de trabajo por tiempo determinado');
INSERT INTO c_TipoJornada (clave, descripcion) VALUES ('01', 'Diurna');
INSERT INTO c_TipoJornada (clave, descripcion) VALUES ('02', 'Nocturna');
INSERT INTO c_TipoJornada (clave, descripcion) VALUES ('03', 'Mixta');
INSERT INTO C_TipoPercepcion (clave, descripcion) VALUES (1, 'Sueldos, Salarios  Rayas y Jornales');
INSERT INTO C_TipoPercepcion (clave, descripcion) VALUES (2, 'Gratificacion Anual (Aguinaldo)');
INSERT INTO C_TipoPercepcion (clave, descripcion) VALUES (21, 'Prima vacacional');
INSERT INTO regimen_de_contratacion (clave, descripcion) VALUES ('02', 'Sueldos');
INSERT INTO regimen_de_contratacion (clave, descripcion) VALUES ('09', 'Asimilados Honorarios');
INSERT INTO riesgo_puesto (clave, descripcion) VALUES ('1', 'Clase I');
INSERT INTO riesgo_puesto (clave, descripcion) VALUES ('2', 'Clase II');
INSERT INTO riesgo_puesto (clave, descripcion) VALUES ('3', 'Clase III');
INSERT INTO catalogo_de_bancos (clave, nombrecorto) VALUES ('002', 'BANAMEX');
INSERT INTO catalogo_de_bancos (clave, nombrecorto) VALUES ('012', 'BBVA MEXICO');
INSERT INTO catalogo_de_bancos (clave, nombrecorto) VALUES ('072', 'BANORTE');
INSERT INTO estados (pais, edo, estado) VALUES ('MEX', 'NLE', 'NUEVO LEON');
INSERT INTO estados (pais, edo, estado) VALUES ('MEX', 'CMX', 'CIUDAD DE MEXICO');
INSERT INTO estados (pais, edo, estado) VALUES ('MEX', 'JAL', 'JALISCO');
INSERT INTO estados (pais, edo, estado) VALUES ('MEX', 'QUE', 'QUERETARO');
INSERT INTO cp_tabla (edo, cp) VALUES ('NLE', '64000');
INSERT INTO regimenes (regimen, coderegimen) VALUES ('Sueldos', '02');
INSERT INTO nom_smg ([year], a, b, uma, factor, salario_tope, fechaini, fechafin) VALUES ('2026', 315.04, 440.87, 117.31, 0.1502, 11492.66, '01/01/2026', '12/31/2026');
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (0, 1, 12);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (2, 2, 14);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (3, 3, 16);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (4, 4, 18);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (5, 5, 20);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (6, 10, 22);
INSERT INTO leyvacas (aniosini, aniosfin, vac) VALUES (11, 99, 24);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 0, 1, 12);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 2, 2, 14);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 3, 3, 16);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 4, 4, 18);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 5, 5, 20);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 6, 10, 22);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 11, 15, 24);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 16, 20, 26);
INSERT INTO diasvacaciones (fecha_ini, fecha_fin, inicial, final, dias) VALUES ('01/01/2023', '12/31/2099', 21, 99, 28);
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (0.01, 746.04, 0.0, 1.92, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (746.05, 6332.05, 14.32, 6.4, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (6332.06, 11128.01, 371.83, 10.88, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (11128.02, 12935.82, 893.63, 16.0, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (12935.83, 15487.71, 1182.88, 17.92, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (15487.72, 31236.49, 1640.18, 21.36, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (31236.5, 49233.0, 5004.12, 23.52, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (49233.01, 93993.9, 9236.89, 30.0, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (93993.91, 125325.2, 22665.17, 32.0, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (125325.21, 375975.61, 32691.18, 34.0, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (375975.62, 99999999, 117912.32, 35.0, '2026', 'MES');
INSERT INTO nom_table_subsidioreal (base, ls, cf, periodo, tipobase) VALUES (0.01, 99999999, 0, '2026', 'MES');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (0.01, 368.1, 0.0, 1.92, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (368.11, 3124.35, 7.05, 6.4, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (3124.36, 5490.75, 183.45, 10.88, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (5490.76, 6382.8, 441.0, 16.0, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (6382.81, 7641.9, 583.65, 17.92, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (7641.91, 15412.8, 809.25, 21.36, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (15412.81, 24292.65, 2469.15, 23.52, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (24292.66, 46378.5, 4557.75, 30.0, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (46378.51, 61838.1, 11183.4, 32.0, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (61838.11, 185514.3, 16130.55, 34.0, '2026', 'QNA');
INSERT INTO nom_table_subsidio (base, ls, cf, porcentual, periodo, tipobase) VALUES (185514.31, 99999999, 58180.35, 35.0, '2026', 'QNA');
INSERT INTO nom_table_subsidioreal (base, ls, cf, periodo, tipobase) VALUES (0.01, 99999999, 0, '2026', 'QNA');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (1, 'Quincenal', '01/01/2026', '01/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (2, 'Quincenal', '01/16/2026', '01/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (3, 'Quincenal', '02/01/2026', '02/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (4, 'Quincenal', '02/16/2026', '02/28/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (5, 'Quincenal', '03/01/2026', '03/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (6, 'Quincenal', '03/16/2026', '03/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (7, 'Quincenal', '04/01/2026', '04/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (8, 'Quincenal', '04/16/2026', '04/30/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (9, 'Quincenal', '05/01/2026', '05/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (10, 'Quincenal', '05/16/2026', '05/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (11, 'Quincenal', '06/01/2026', '06/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (12, 'Quincenal', '06/16/2026', '06/30/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (13, 'Quincenal', '07/01/2026', '07/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (14, 'Quincenal', '07/16/2026', '07/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (15, 'Quincenal', '08/01/2026', '08/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (16, 'Quincenal', '08/16/2026', '08/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (17, 'Quincenal', '09/01/2026', '09/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (18, 'Quincenal', '09/16/2026', '09/30/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (19, 'Quincenal', '10/01/2026', '10/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (20, 'Quincenal', '10/16/2026', '10/31/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (21, 'Quincenal', '11/01/2026', '11/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (22, 'Quincenal', '11/16/2026', '11/30/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (23, 'Quincenal', '12/01/2026', '12/15/2026', 15, 'No', 'DEMO');
INSERT INTO nom_periodo (consecutivo, nomina, inicial, final, nodias, calculada, usuario) VALUES (24, 'Quincenal', '12/16/2026', '12/31/2026', 15, 'No', 'DEMO');

-- nomina: serie de los recibos de nomina (rutinamodule2.Module2.Consulta lee SERIES con NOSERIE = nomina.CboSeries, 5)
CREATE TABLE series (noserie int, prefijo varchar(10), tipodocumento varchar(20));
INSERT INTO series (noserie, prefijo, tipodocumento) VALUES (5, 'N', 'N');

-- produc: artículos, existencias por almacén y sus movimientos (columnas de todos los que las leen y escriben en
-- src/: produc, CodigoBarras, Venta_Mostrador, pedido, ordencompra, Compras3, cobranza, Module1, Buscar_Articulo, enlace)
CREATE TABLE articul (id int IDENTITY(1,1) NOT NULL, codigo varchar(50), clave varchar(50), descripcion varchar(250), tipo varchar(30), unidad varchar(15), marca varchar(50), marcanum varchar(20), modelo varchar(50), color varchar(50), size varchar(50), sizenum int, linea varchar(50), inv_linea int, inv_slinea int, line_desc varchar(50), sline_desc varchar(50), costo float, costprom float, precio1 float, precio2 float, margen float, iva float, ivaretenido float, minimo float, maximo float, existencia float, paridad float, totparidad float, vta1 float, vta2 float, vta3 float, umprov float, ubicacion varchar(50), obsoleto varchar(10), codesersat varchar(10), claveunidad varchar(5), impuesto varchar(5), tipofactor varchar(10), c_objetoimp varchar(3), noserie varchar(50), usuario varchar(30));
CREATE TABLE articul_almacen (idarticul int, codigo varchar(50), clave varchar(50), descripcion varchar(250), tipo varchar(30), unidad varchar(15), marca varchar(50), marcanum varchar(20), color varchar(50), size varchar(50), sizenum int, linea varchar(50), slinea varchar(50), line_desc varchar(50), sline_desc varchar(50), almacen varchar(30), existencia float, costo float, costprom float, precio1 float, iva float, descuento float, minimo float, maximo float, paridad float, totparidad float, vta1 float, vta2 float, umprov float, ubicacion varchar(50), obsoleto varchar(10), codesersat varchar(10), claveunidad varchar(5), impuesto varchar(5), tipofactor varchar(10), fechaultmov datetime, usuario varchar(30));
CREATE TABLE movimiento_articul (consecutivo int IDENTITY(1,1) NOT NULL, idarticul int, descripcion varchar(250), cantidad float, almacen varchar(30), fecha datetime, movi varchar(5), existencia float, cost float, costprom float DEFAULT 0, pedido int, provocliente varchar(100), usuario varchar(30));
-- produc: lineas y sublineas de artículos (Form1.cs creatablalinea/creatablaslinea tienen este CREATE, pero nada las llama)
CREATE TABLE line (ID int IDENTITY(1,1) NOT NULL, description varchar(50), usuario varchar(30));
CREATE TABLE Sline (ID int IDENTITY(1,1) NOT NULL, Idlinea int, description varchar(50), usuario varchar(30));
-- produc: foto del artículo en base64 (button12 / button5)
CREATE TABLE imagen_articul (noid int, figura text);
-- catálogos del SAT que produc lee por la conexión central (readdataset2/llenacombo2 ..., 2): impuestos, objeto del impuesto,
-- claves de producto/servicio y de unidad (los diálogos claveprodsat y ClaveUM buscan en estas dos); algunas claves reales
CREATE TABLE impuesto33 (clave varchar(3), descripcion varchar(50));
INSERT INTO impuesto33 (clave, descripcion) VALUES ('001', 'ISR');
INSERT INTO impuesto33 (clave, descripcion) VALUES ('002', 'IVA');
INSERT INTO impuesto33 (clave, descripcion) VALUES ('003', 'IEPS');
CREATE TABLE c_ObjetoImp (codigo varchar(2), descripcion varchar(100));
INSERT INTO c_ObjetoImp (codigo, descripcion) VALUES ('01', 'No objeto de impuesto.');
INSERT INTO c_ObjetoImp (codigo, descripcion) VALUES ('02', 'Sí objeto de impuesto.');
INSERT INTO c_ObjetoImp (codigo, descripcion) VALUES ('03', 'Sí objeto del impuesto y no obligado al desglose.');
CREATE TABLE c_ClaveProdServ (clave varchar(8), descripcion varchar(250));
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('01010101', 'No existe en el catálogo');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('15121501', 'Aceite de motor');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('15101505', 'Combustible diesel');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('25172504', 'Llantas para automóviles o camionetas');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('25174004', 'Filtros de aceite');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('43211503', 'Computadores notebook');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('78101802', 'Servicios transporte de carga por carretera (en camión) a nivel regional y nacional');
INSERT INTO c_ClaveProdServ (clave, descripcion) VALUES ('81112101', 'Proveedores de servicios de internet');
CREATE TABLE claveunidad (clave varchar(5), nombre varchar(150));
INSERT INTO claveunidad (clave, nombre) VALUES ('H87', 'Pieza');
INSERT INTO claveunidad (clave, nombre) VALUES ('E48', 'Unidad de servicio');
INSERT INTO claveunidad (clave, nombre) VALUES ('KGM', 'Kilogramo');
INSERT INTO claveunidad (clave, nombre) VALUES ('LTR', 'Litro');
INSERT INTO claveunidad (clave, nombre) VALUES ('MTR', 'Metro');
INSERT INTO claveunidad (clave, nombre) VALUES ('XBX', 'Caja');
INSERT INTO claveunidad (clave, nombre) VALUES ('ACT', 'Actividad');
-- produc: Imprimir > Inv Fisico XAlmacen lee del articulo el precio menudeo (articul.precio3)
ALTER TABLE articul ADD precio3 float;

-- polizas: lineas de la poliza de ventas (polizas.PolizaVentas.cs calculapol); maketables.cs trae crearpol_vtas con esta tabla pero nada lo llama
CREATE TABLE poliza_item_vtas (nopoliza int, referencia varchar(250), cuenta varchar(20), debe decimal(18,2), haber decimal(18,2), fecha datetime, descripcion varchar(200), desccta varchar(200), agencia varchar(250), noprov int, proveedor varchar(250), nocheque varchar(20), usuario varchar(30), tc decimal(18,4), venta decimal(18,2), beneficiario varchar(80), bancoorigen varchar(4), bancodestino varchar(4), UUID varchar(50), id int, tipocta varchar(10), monto decimal(18,2), cadena varchar(50), metodopago varchar(40), reconcilia varchar(2), moneda varchar(20), cuentadestino varchar(20), nick varchar(30), nofactura bigint);
-- polizas: la poliza de ventas lee de cada factura los dos pagos (pago1 con metodopago, pago2 con metodo2)
ALTER TABLE pedidos ADD pago1 decimal(18,2), pago2 decimal(18,2), metodo2 varchar(10);
-- Compras3: CFDI recibidos del administrador de archivos ADA (ctrlftp los inserta, Compras3 los lee y marca)
CREATE TABLE filesxml (id int IDENTITY(1,1), nombrefile varchar(250), proveedor_cliente varchar(250), cheque varchar(50), usuario varchar(30), factura varchar(40), ruta varchar(500), uuid varchar(50), fechafac datetime, fechaup datetime, monto decimal(18,2), serie varchar(25), tipo varchar(5), rfc varchar(20), tc decimal(18,4), moneda varchar(10), iva decimal(18,2), isrret decimal(18,2), ivaret decimal(18,2), MetodoPago varchar(5), FormaPago varchar(5), subtotal decimal(18,2), uuidnc varchar(50), leido varchar(1), nopoliza varchar(20), depositos decimal(18,2), readtype varchar(5), receptor varchar(250), cuentabanco varchar(30), modo varchar(2), pago decimal(18,2), fechapago datetime, referencia varchar(100), foliocomplemento varchar(50), fechacomplemento varchar(30), nocomplemento varchar(30));
-- Compras3: pagos registrados por factura (historial en el pago a proveedores y en el reporte de CxP)
CREATE TABLE cobranza_movs (numid int IDENTITY(1,1), nofactura bigint, serie varchar(25), nombrecliente varchar(250), pagos decimal(18,2), fechapago datetime, cuenta varchar(30), metodopago varchar(40), documento varchar(50), nocheque varchar(30), usuario varchar(30));
-- Compras3: anticipos a proveedores (aplicacion de anticipos)
CREATE TABLE anticipos (id int IDENTITY(1,1), proveedor varchar(20), fecha datetime, monto decimal(18,2), montoaplicado decimal(18,2), aplicado varchar(1), banco varchar(50), usuario varchar(30));
-- Compras3: posicion de fecha, beneficiario, monto y monto en letra en la forma del cheque de cada cuenta
CREATE TABLE cheque_forma (cuenta varchar(30), fechax int, fechay int, benefex int, benefey int, montox int, montoy int, textox int, textoy int, usuario varchar(30));
-- Compras3: borrada al abrir cuentas por pagar
CREATE TABLE compras_autorizadas_prn (nofactura bigint, nocliente int, usuario varchar(30));

-- pedido: partidas en captura (metedatos copia el pedido con "insert into articul_captura select * from pedidos" y
-- muestra sline_desc: mismas columnas que pedidos, en el mismo orden, mas sline_desc), clientes (milibreria.tablaclientes),
-- direcciones de entrega (clientes_ex), CFDI relacionados, impuestos locales, extension del pedido, series de factura
-- (comboseries lee noserie/descripcion; Module1.Consulta prefijo/tipodocumento) y los catalogos del SAT de los combos.
ALTER TABLE pedidos ADD sline_desc varchar(50);
CREATE TABLE articul_captura (
  ID int, nopedido int, nofactura int, nocliente int, nombrecliente varchar(244), rfc varchar(15),
  linea int, slinea int, codigo varchar(30), clave varchar(20), Descripcion varchar(1000), descripus varchar(255),
  unidad varchar(50), Cantidad decimal(18,4), costo decimal(18,4), Precio1 decimal(18,6), precio2 decimal(18,4),
  precio3 decimal(18,4), margen decimal(18,4), maximo decimal(18,4), minimo decimal(18,4), existencia decimal(18,4),
  IVA decimal(12,4), ivaretenido decimal(18,2), isr decimal(18,2), isrretenido decimal(18,2), cedular decimal(18,4),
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
  marcanum int, pago1 decimal(18,2), pago2 decimal(18,2), metodo2 varchar(10), sline_desc varchar(50));
CREATE TABLE clientes_admin (nocli int, tipo nvarchar(7), codigo nvarchar(40), nombre nvarchar(200), direccion nvarchar(120),
  colonia nvarchar(80), ciudad nvarchar(80), estado nvarchar(60), cp nvarchar(7), rfc nvarchar(15), curp nvarchar(25), dob datetime,
  edad int, edocivil nvarchar(15), telefono nvarchar(20), cel nvarchar(14), email varchar(150), falta datetime,
  nacionalidad nvarchar(50), sexo nvarchar(10), nick nvarchar(30), tipoid nvarchar(20), numid nvarchar(50), banco nvarchar(50),
  numcuenta nvarchar(20), clabe nvarchar(20), aba nvarchar(20), routing nvarchar(20), tipocuenta nvarchar(25),
  paisorigen nvarchar(50), credito float, diascred float, usuario nvarchar(30), descp decimal(18,2), password varchar(10),
  codigocte varchar(150), cambiopwd varchar(2), creddisponible decimal(18,2), diascredito varchar(2), RegFiscal varchar(3),
  haysucursal varchar(2), pais varchar(3));
CREATE TABLE clientes_ex (id int IDENTITY(1,1), nocli int, direccion varchar(150), colonia varchar(100), ciudad varchar(100),
  estado varchar(100), cp varchar(10), usuario varchar(30));
CREATE TABLE uuidrel (usuario varchar(30), nofactura int, uuid varchar(50), tiporelacion varchar(5));
CREATE TABLE ImpuestoLocales (usuario varchar(30), nofactura int, porcentaje decimal(12,4), descripcion varchar(100), monto decimal(18,2));
CREATE TABLE pedido_extension (nopedido int, usuario varchar(30), linea1 varchar(250), nopermiso varchar(50), edo varchar(50),
  municipio varchar(50), localidad varchar(50), colonia varchar(100), calle varchar(150), noext varchar(20), cp varchar(10));
ALTER TABLE series ADD descripcion varchar(50);
INSERT INTO series (noserie, prefijo, tipodocumento, descripcion) VALUES (1, 'F', 'I', 'FACTURA');
INSERT INTO series (noserie, prefijo, tipodocumento, descripcion) VALUES (2, 'NC', 'E', 'NOTA DE CREDITO');
INSERT INTO series (noserie, prefijo, tipodocumento, descripcion) VALUES (3, 'H', 'I', 'RECIBO DE HONORARIOS');
CREATE TABLE metodopago33 (clave varchar(5), descripcion varchar(100));
INSERT INTO metodopago33 (clave, descripcion) VALUES ('PUE', 'Pago en una sola exhibicion');
INSERT INTO metodopago33 (clave, descripcion) VALUES ('PPD', 'Pago en parcialidades o diferido');
CREATE TABLE formapago33 (clave varchar(5), descripcion varchar(100));
INSERT INTO formapago33 (clave, descripcion) VALUES ('01', 'Efectivo');
INSERT INTO formapago33 (clave, descripcion) VALUES ('03', 'Transferencia electronica de fondos');
INSERT INTO formapago33 (clave, descripcion) VALUES ('04', 'Tarjeta de credito');
INSERT INTO formapago33 (clave, descripcion) VALUES ('99', 'Por definir');
CREATE TABLE moneda33 (codigo varchar(5), descripcion varchar(100));
INSERT INTO moneda33 (codigo, descripcion) VALUES ('MXN', 'Peso Mexicano');
INSERT INTO moneda33 (codigo, descripcion) VALUES ('USD', 'Dolar americano');
CREATE TABLE usocfdi (clave varchar(5), descripcion varchar(150));
INSERT INTO usocfdi (clave, descripcion) VALUES ('G01', 'Adquisicion de mercancias');
INSERT INTO usocfdi (clave, descripcion) VALUES ('G03', 'Gastos en general');
INSERT INTO usocfdi (clave, descripcion) VALUES ('S01', 'Sin efectos fiscales.');
-- reporteCP lee unidades junto con poliza_seguro: poliza1 e inciso1 (las columnas de poliza_seguro, renombradas por repetirse)
ALTER TABLE unidades ADD poliza varchar(50);
ALTER TABLE unidades ADD inciso varchar(50);
-- pedido: folios de factura como los lleva pedido (generaconsecutivofactura lee el ultimo nofactura e inserta
-- nofactura, nick, serie); contador_facturas es el nombre de milibreria.tablafactura antes de entrar a una empresa
CREATE TABLE contador_facturas (nofactura int, nick varchar(50), serie varchar(15));
INSERT INTO contador_facturas (nofactura, nick, serie) VALUES (0, 'admin', 'A');
-- pedido: folios_factura (empresa.tablafactura) como la deja "Check Table" (maketables.parafacturas): con su columna serie y
-- el renglon que inserta tras preguntar el numero inicial de las facturas (1: nofactura 0, nick 'inicial')
ALTER TABLE folios_factura ADD serie varchar(15);
INSERT INTO folios_factura (nofactura, nick) VALUES (0, 'inicial');
-- Venta_Mostrador: el punto de venta lee del cliente paisorigen (tickets y factura) y descp (descuento, button12);
-- abre con el cliente "A VENTA DE MOSTRADOR" (el codigo lo pone en cbocliente y graba su numero en cada venta)
INSERT INTO clientes_admin (nocli, tipo, nombre, direccion, colonia, ciudad, estado, cp, rfc, usuario, RegFiscal, email, diascred, credito, pais, paisorigen, descp)
VALUES (1, 'Fisica', 'A VENTA DE MOSTRADOR', 'AV. REFORMA 100', 'CENTRO', 'MONTERREY', 'NUEVO LEON', '64000', 'XAXX010101000', 'DEMO', '616', '', 0, 0, 'MEX', 'MEX', 0);
-- clientes: numero siguiente de cliente (contadores.generaconsecutivocliente: noid, nick)
CREATE TABLE contador_clientes (noid int, nick varchar(50));
INSERT INTO contador_clientes (noid, nick) VALUES (1, 'admin');
-- Venta_Mostrador: numero de pedido de cada venta (agrabar inserta nick y lee el IDENTITY) y los importes
-- recibidos por venta (tablaformapago: nopedido, efectivo, tarjeta)
CREATE TABLE nopedidos (id int IDENTITY(1,1) NOT NULL, nick varchar(50));
CREATE TABLE formapago_ptovta (nopedido int, efectivo decimal(18,2), tarjeta decimal(18,2));

-- cobranza: cobros de facturas (metecobranza; creartablas.mov_cobros no tiene usuario ni serie y nadie la llama),
-- cartera 30/60/90, direcciones de carta porte, codigos de cancelacion del PAC, errores de timbrado, movimientos de banco y
-- polizas de cancelacion de pagos, bancos por RFC; banco.rfcbanco (el RFC del banco destino que lee metecobranza)
CREATE TABLE mov_cobros (id int IDENTITY(1,1) NOT NULL, nofactura int, fecha datetime, cobro decimal(18,2), nopoliza bigint, formapago varchar(40), referencia varchar(80), pedido int, usuario varchar(30), serie varchar(50));
CREATE TABLE cobranza_matriz (nocliente int, nofactura int, nombrecliente varchar(250), a30 int, a60 int, a90 int, amas int, usuario varchar(30), monto decimal(18,2), m30 decimal(18,2), m60 decimal(18,2), m90 decimal(18,2), mmas decimal(18,2));
CREATE TABLE OyDCartaPorte (id int IDENTITY(1,1) NOT NULL, factura varchar(20), kmorigen varchar(20), dirorigen varchar(250), rfcrorigen varchar(15), ubicacion varchar(20), calleorigen varchar(250), cporigen varchar(10), colorigen varchar(100), edocolonia varchar(100), munorigen varchar(100), numorigen varchar(20), intorigen varchar(20), paisorigen varchar(5), reforigen varchar(250), kmdestino varchar(20), dirdestino varchar(250), rfcrdestino varchar(15), calledestino varchar(250), cpdestino varchar(10), coldestino varchar(100), edocoldest varchar(100), mundestino varchar(100), numdestino varchar(20), intdestino varchar(20), paisdestino varchar(5), refdestino varchar(250));
CREATE TABLE status_cancelado (status varchar(10), descripcion varchar(250));
CREATE TABLE error_save (factura varchar(20), error varchar(4000), rfc varchar(15));
CREATE TABLE bancos_movs (nick varchar(30), nofactura int, usuario varchar(30), fechapago datetime, tipo_i_g varchar(2), banco varchar(50), depositos decimal(18,2), pagos decimal(18,2));
CREATE TABLE poliza_header (nopoliza int IDENTITY(1,1) NOT NULL, referencia varchar(250), fecha datetime, comentario varchar(250), debe decimal(18,2), haber decimal(18,2), tipo varchar(2), usuario varchar(30));
CREATE TABLE poliza_item (nopoliza int, cuenta varchar(30), debe decimal(18,2), haber decimal(18,2), usuario varchar(30), descripcion varchar(200), desccta varchar(200), fecha datetime, referencia varchar(250), nick varchar(30));
CREATE TABLE bancos_rfc (rfc varchar(15), nombre varchar(100));
ALTER TABLE banco ADD rfcbanco varchar(15);
-- cobranza: cuentas de la empresa sembrada DEMO que piden las polizas de cobranza y que solo formas fuera de esta parte capturan:
-- el catalogo (una cuenta por cada esventas que pide: pago cancelado, aplicacion de anticipo, nota de credito; CAJA, TARJETA y
-- VENTAS las piden la poliza de ventas de polizas y el timbrado del punto de venta), los conceptos
-- VENTAS de la poliza de ventas desde los XML (cobranza.DescomponeXml.cs traeme_cta_venta_catalogo) y los de Cobranza del pago (metecobranza;
-- CLIENTES es la cuenta base de las subcuentas de cada cliente, 4-4-3), un banco destino; anticipos.cuenta es la cuenta de banco del
-- anticipo que lee la pestaña Anticipos (gridanticipos). CAJA, BANCOS y el banco son los mismos que siembra Compras3
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1101-0001-000', 'CAJA', 'Deudora', 3, 'S', 'DEMO', '', 'CAJA');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('1103-0001-000', 'TARJETAS DE CREDITO', 'Deudora', 'S', 'TARJETA', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('1105-0000-000', 'CLIENTES', 'Deudora', 'S', 'CLIENTES', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('1107-0001-000', 'CLIENTES POR CUENTA DE TERCEROS', 'Deudora', 'S', '', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1120-0001-000', 'BANCOS', 'Deudora', 3, 'S', 'DEMO', '', 'BANCO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('1185-0001-000', 'IVA RETENIDO POR CLIENTES', 'Deudora', 'S', '', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('1185-0002-000', 'ISR RETENIDO POR CLIENTES', 'Deudora', 'S', '', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('2060-0001-000', 'ANTICIPO DE CLIENTES', 'Acreedora', 'S', 'ANTICIPO', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('2080-0001-000', 'IVA TRASLADADO NO COBRADO', 'Acreedora', 'S', 'IVA TRASLADADO', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('2080-0002-000', 'IVA POR PAGAR', 'Acreedora', 'S', 'IVA POR PAGAR', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('4100-0001-000', 'VENTAS', 'Acreedora', 'S', 'VENTAS', 'DEMO');
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, esventas, usuario) VALUES ('4103-0001-000', 'DEVOLUCIONES SOBRE VENTAS', 'Deudora', 'S', 'NOTA CREDITO', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('CLIENTES POR CUENTA DE TERCEROS', '1107-0001-000', 'Deudora', 'VENTAS', 'CXCTA3ROS', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('CAJA', '1101-0001-000', 'Deudora', 'VENTAS', 'CAJA', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('TARJETA', '1103-0001-000', 'Deudora', 'VENTAS', 'TARJETA', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO', '1185-0001-000', 'Deudora', 'VENTAS', 'ivaret', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('IVA TRASLADADO', '2080-0001-000', 'Acreedora', 'VENTAS', 'ivat', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('ISR RETENIDO', '1185-0002-000', 'Deudora', 'VENTAS', 'isr10', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('CLIENTES', '1105-0000-000', 'Deudora', 'VENTAS', 'CLIENTES', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('VENTAS', '4100-0001-000', 'Acreedora', 'VENTAS', 'VENTAS', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('IVA TRASLADADO NO COBRADO', '2080-0001-000', 'Acreedora', 'Cobranza', 'IVATNC', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('Iva Trasladado Cobrado(iva Por Pagar)', '2080-0002-000', 'Acreedora', 'Cobranza', 'IVATC', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, origen, tipo, clave, usuario) VALUES ('CLIENTES', '1105-0000-000', 'Deudora', 'Cobranza', 'CLIENTES', 'DEMO');
INSERT INTO banco (banco, cuenta, usuario, ctacontable, desccontable, moneda) VALUES ('BANORTE', '0987654321', 'DEMO', '1120-0001-000', 'BANCOS', 'MXN');
ALTER TABLE anticipos ADD cuenta varchar(30);
-- Compras3: las cuentas que piden sus polizas (provision, flujo, pago, cheque, nota de credito) y que sólo escriben formas
-- fuera de este programa: el catalogo (la cuenta de Proveedores da la subcuenta 2010-<noprov>-000 de cada proveedor;
-- escompras NOTA CREDITO), un concepto contable de compras por clave que el codigo busca (nom_conceptos tipo COMPRAS;
-- 'Compras' es tambien el concepto COMPRAS) y la forma del cheque del banco; CAJA, BANCOS y el banco BANORTE 0987654321, que
-- Compras3 tambien pide, son los de cobranza de arriba; sus cuentas no repiten las de la plantilla de nomina (2160-0001-000, 2170-0001-000,
-- 1190-0001-000)
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1180-0001-000', 'IVA POR ACREDITAR', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1180-0002-000', 'IEPS POR ACREDITAR', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1181-0001-000', 'IVA ACREDITABLE PAGADO', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('1181-0002-000', 'IEPS PAGADO', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2010-0000-000', 'PROVEEDORES', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2110-0001-000', 'TARJETA DE CREDITO', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2160-0002-000', 'ISR RETENIDO', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2160-0003-000', 'ISR RETENIDO POR PAGAR', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2170-0002-000', 'IVA RETENIDO', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('2170-0003-000', 'IVA RETENIDO POR PAGAR', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('5100-0001-000', 'COMPRAS', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('5100-0002-000', 'DESCUENTOS SOBRE COMPRAS', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('5100-0003-000', 'DEVOLUCIONES SOBRE COMPRAS', 'Acreedora', 3, 'S', 'DEMO', 'NOTA CREDITO', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('7000-0001-000', 'PERDIDA CAMBIARIA', 'Deudora', 3, 'S', 'DEMO', '', '');
INSERT INTO catalogo (cuenta, descripcion, tipo, nivel, capturable, usuario, escompras, esventas) VALUES ('7100-0001-000', 'UTILIDAD CAMBIARIA', 'Acreedora', 3, 'S', 'DEMO', '', '');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('PROVEEDORES', '2010-0000-000', 'PROVEEDORES', 'Acreedora', 'COMPRAS', 'Proveedores', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('COMPRAS', '5100-0001-000', 'COMPRAS', 'Deudora', 'COMPRAS', 'Compras', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('DESCUENTO', '5100-0002-000', 'DESCUENTOS SOBRE COMPRAS', 'Acreedora', 'COMPRAS', 'Descuento', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA 16%', '1180-0001-000', 'IVA POR ACREDITAR', 'Deudora', 'COMPRAS', 'IVA 16%', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA 16% PAGADO', '1181-0001-000', 'IVA ACREDITABLE PAGADO', 'Deudora', 'COMPRAS', 'IVA 16% Acred', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO HONORARIOS', '2170-0002-000', 'IVA RETENIDO', 'Acreedora', 'COMPRAS', 'IVA Hon', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO HONORARIOS POR PAGAR', '2170-0003-000', 'IVA RETENIDO POR PAGAR', 'Acreedora', 'COMPRAS', 'IVA HONNOP', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO 4%', '2170-0003-000', 'IVA RETENIDO POR PAGAR', 'Acreedora', 'COMPRAS', 'IVA .04%', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO 4% PAGADO', '2170-0002-000', 'IVA RETENIDO', 'Acreedora', 'COMPRAS', 'IVA .04% Acred', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO ARRENDAMIENTO', '2170-0003-000', 'IVA RETENIDO POR PAGAR', 'Acreedora', 'COMPRAS', 'IVARetArrN', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IVA RETENIDO ARRENDAMIENTO PAGADO', '2170-0002-000', 'IVA RETENIDO', 'Acreedora', 'COMPRAS', 'IVARetArre', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('ISR RETENIDO HONORARIOS', '2160-0002-000', 'ISR RETENIDO', 'Acreedora', 'COMPRAS', 'ISRHon', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('ISR RETENIDO HONORARIOS POR PAGAR', '2160-0003-000', 'ISR RETENIDO POR PAGAR', 'Acreedora', 'COMPRAS', 'ISRHONNOP', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('ISR RETENIDO ARRENDAMIENTO', '2160-0002-000', 'ISR RETENIDO', 'Acreedora', 'COMPRAS', 'ISRARR', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('ISR RETENIDO ARRENDAMIENTO POR PAGAR', '2160-0003-000', 'ISR RETENIDO POR PAGAR', 'Acreedora', 'COMPRAS', 'ISRARRNOP', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IEPS', '1180-0002-000', 'IEPS POR ACREDITAR', 'Deudora', 'COMPRAS', 'ieps', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IEPS PAGADO', '1181-0002-000', 'IEPS PAGADO', 'Deudora', 'COMPRAS', 'iepspag', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('IEPS RETENIDO PAGADO', '1181-0002-000', 'IEPS PAGADO', 'Deudora', 'COMPRAS', 'iep', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('CHEQUE O TRANSFERENCIA', '1120-0001-000', 'BANCOS', 'Deudora', 'COMPRAS', 'CK', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('TARJETA DE CREDITO', '2110-0001-000', 'TARJETA DE CREDITO', 'Acreedora', 'COMPRAS', 'Tarjeta C', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('EFECTIVO', '1101-0001-000', 'CAJA', 'Deudora', 'COMPRAS', 'Flujo', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('PERDIDA CAMBIARIA', '7000-0001-000', 'PERDIDA CAMBIARIA', 'Deudora', 'COMPRAS', 'PC', 'DEMO');
INSERT INTO nom_conceptos (concepto, cuenta, descripcion, origen, tipo, clave, usuario) VALUES ('UTILIDAD CAMBIARIA', '7100-0001-000', 'UTILIDAD CAMBIARIA', 'Acreedora', 'COMPRAS', 'UC', 'DEMO');
INSERT INTO cheque_forma (cuenta, fechax, fechay, benefex, benefey, montox, montoy, textox, textoy, usuario) VALUES ('0987654321', 60, 2, 10, 5, 60, 5, 5, 7, 'DEMO');
-- ctrlftp (ADA): CFDI de ingresos guardados (enviarServidor con tipo I; maketables solo les agrega FormaPago/MetodoPago/subtotal),
-- la DIOT por mes (button29), los datos FTP de los xml (btndown), los UUID cancelados del xlsx del SAT (Leer Excel > Cancelados),
-- los codigos postales de la franja fronteriza (base central) y el encabezado de poliza de las provisiones web (findcxp escribe polhd_EVNOBEX)
CREATE TABLE filesxml_ingresos (id int IDENTITY(1,1), nombrefile varchar(250), proveedor_cliente varchar(250), cheque varchar(50), usuario varchar(30), factura varchar(40), ruta varchar(500), uuid varchar(50), fechafac datetime, fechaup datetime, monto decimal(18,2), serie varchar(25), tipo varchar(5), rfc varchar(20), tc decimal(18,4), moneda varchar(10), iva decimal(18,2), isrret decimal(18,2), ivaret decimal(18,2), leido varchar(1), nopoliza varchar(20), depositos decimal(18,2), readtype varchar(5), receptor varchar(250), cuentabanco varchar(30), modo varchar(2), blacklist varchar(2));
CREATE TABLE diot (uuid varchar(50), rfc varchar(20), impuesto varchar(5), tasaocuota varchar(20), importe decimal(18,2), base decimal(18,2), fecha datetime, regimen varchar(10), pago decimal(18,2), fecha_pago datetime);
CREATE TABLE pwd_ftp_xml (servidor varchar(100), usuario varchar(50), elpwd varchar(50), empresa varchar(100));
CREATE TABLE auditoria_cancelados (uuid varchar(50), cancelado varchar(20), tipo varchar(50));
CREATE TABLE codigospostales33 (codigopostal varchar(5), estado varchar(5), municipio varchar(5), localidad varchar(5), franja_fronteriza varchar(1));
CREATE TABLE polhd_EVNOBEX (nopoliza bigint IDENTITY(1,1) NOT NULL, referencia varchar(100), fecha datetime, comentario varchar(200), debe decimal(18,2), haber decimal(18,2), tipo varchar(1), usuario varchar(30), noploperiodo int, remark varchar(200));
-- pedido: cuenta por cobrar de cada factura (generaconsecutivofactura inserta estas columnas)
CREATE TABLE cobranza (id int IDENTITY(1,1), nick varchar(50), nopedido int, nocliente int, nombrecliente varchar(250), fechafactura datetime,
  fechaentrega datetime, diascred int, metodopago varchar(50), formapago varchar(50), credito decimal(18,2), moneda varchar(50),
  ivaretenido decimal(18,2), isrretenido decimal(18,2), montopago decimal(18,2), fechapago datetime, abonado decimal(18,2),
  saldo decimal(18,2), nofactura int, usuario varchar(30));
-- ctrlftp: la consulta por periodo lee filesxml.blacklist; maketables (ada_CXP2) la agrega despues de "modo", que ya esta
-- arriba en filesxml, y ese ALTER falla antes de llegar a blacklist
ALTER TABLE filesxml ADD blacklist varchar(2);

-- nomina: conceptos de nomina de la plantilla (usuario PRUEBA) que nomina.checaconceptos copia a la empresa la primera vez
-- que crea una nomina; la poliza de nomina (toolStripMenuItem1) toma de aqui la cuenta y la naturaleza de cada concepto
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (1, 'Sueldos, Salarios Rayas y Jornales', 0, 'N', '6100-0001-000', 'SUELDOS Y SALARIOS', 'Deudora', 'NOMINA', 'N', 'S', '', '001', '001', 'PRUEBA');
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (2, 'Subsidio para el empleo', 0, 'N', '1190-0001-000', 'SUBSIDIO AL EMPLEO', 'Deudora', 'NOMINA', 'N', 'S', '', '002', '002', 'PRUEBA');
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (3, 'ISR', 0, 'S', '2160-0001-000', 'ISR RETENIDO POR SALARIOS', 'Acreedora', 'NOMINA', 'N', 'S', '', '002', '002', 'PRUEBA');
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (4, 'IMSS', 0, 'S', '2170-0001-000', 'CUOTAS IMSS RETENIDAS', 'Acreedora', 'NOMINA', 'N', 'S', '', '001', '001', 'PRUEBA');
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (5, 'AGUINALDO', 0, 'N', '6100-0002-000', 'AGUINALDO', 'Deudora', 'NOMINA', 'N', 'S', '', '002', '002', 'PRUEBA');

-- Planeacion, Schedule y Ordenes_Abiertas
-- planeacion_rutas, dirc_origen_destino y gestion: "Verificar Tablas" (maketables) las crea sin columnas que estos
-- formularios leen y graban (planeacion_rutas.ein al grabar un servicio; dirc_origen_destino.caseta_van/viaje_van en la
-- orden de servicio PDF; gestion.id/mensaje/proyecto/fecha_max/modulo en el calendario de tickets). Van aquí con las
-- columnas de maketables y esas; maketables ve que existen y las deja.
CREATE TABLE planeacion_rutas (id int IDENTITY(1,1), noruta int, tipounidad varchar(100), servicio datetime, hora varchar(15), solicitante varchar(100), nick varchar(100), noos int, captura datetime, pre_trip datetime, key_pre varchar(40), post_trip datetime, key_post varchar(40), open_close varchar(2), input_output datetime, llave_IO varchar(40), gasautoriza varchar(5), shipment varchar(40), f_programa datetime, status varchar(15), casetas decimal(18,2), comision decimal(18,2), noeconomico varchar(20), fechaautorizado datetime, email_operador varchar(50), remolque varchar(20), kmsalida int, horasalida varchar(15), solicitudsalida datetime, fecha_fac datetime, nofactura varchar(20), fecha_cxc datetime, acusecxc varchar(20), terminoruta datetime, ret_servicio datetime, ret_hora varchar(15), TipoFigura varchar(20), monitoreo varchar(2), kmtermino int, horatermino varchar(15), ein varchar(40));
CREATE TABLE dirc_origen_destino (id int IDENTITY(1,1), rfc varchar(14), o_name varchar(100), o_dir varchar(100), o_num varchar(10), o_rfc varchar(14), o_colonia varchar(50), o_pais varchar(3), o_cp varchar(6), o_edo varchar(40), o_ciudad varchar(40), o_loc varchar(6), o_muni varchar(6), d_rfc varchar(14), d_name varchar(100), d_dir varchar(100), d_num varchar(10), d_colonia varchar(50), d_pais varchar(3), d_cp varchar(6), d_edo varchar(40), d_ciudad varchar(40), d_loc varchar(6), d_muni varchar(6), nick varchar(40), o_codecol varchar(5), d_codecol varchar(5), distrec varchar(8), distrecret varchar(8), salida datetime, horasalida varchar(12), llegada datetime, horallegada varchar(12), totalmercancia varchar(4), unidadpeso varchar(4), bienes varchar(10), solicitante varchar(100), custodio decimal(18,2), internacional varchar(2), redondo varchar(2), segmento varchar(20), moneda varchar(15), horas varchar(15), ejecutivo varchar(40), comision decimal(18,2), casetas decimal(18,2), tarifa decimal(18,2), fechatarifa datetime, cliente varchar(100), o_numint varchar(30), d_numint varchar(30), concalculo varchar(2), rel_regreso int, ejecutivo2 varchar(4), caseta_van decimal(18,2), viaje_van decimal(18,2));
CREATE TABLE gestion (consecutivo int IDENTITY(1,1), nick varchar(50), objetivo varchar(255), fecha datetime, atendido varchar(3), nick_destino varchar(50), nombre varchar(200), modo varchar(20), fecha_atencion datetime, tipo_dct varchar(40), nodct varchar(40), usuario varchar(50), hora varchar(10), fecha_termina datetime, titulo varchar(100), key_info varchar(90), telefono varchar(11), sms varchar(30), grupo varchar(40), id int, mensaje varchar(255), proyecto varchar(90), fecha_max datetime, modulo varchar(40));
-- grupos de trabajo de la empresa (avisos de Planeacion y Ordenes_Abiertas, Proyectos); responsable='S' recibe el WhatsApp
CREATE TABLE gestion_empresa (email varchar(100), nombre varchar(150), grupo varchar(40), telefono varchar(20), responsable varchar(1));
-- usuarios de tickets (Schedule, base de tickets: conexion 3); domain_local = base de la empresa del usuario (vacia: la de
-- quien envia); fototxt = foto JPG en base64 que el calendario pone en el dia del ticket
CREATE TABLE user_gestion (nick varchar(100), nombre varchar(150), telefono varchar(20), grupo varchar(40), empresa varchar(100), domain_local varchar(250), fototxt text);
-- respuestas y seguimiento de los tickets; modo P = pendiente, AS/CS = apertura/cierre de soporte por contestar (YAS/YCS contestados)
CREATE TABLE gestion_seguimiento (consecutivo int IDENTITY(1,1), nick_origen varchar(100), fecha datetime, seguimiento varchar(255), nick_destino varchar(100), nombre varchar(200), key_info varchar(90), modo varchar(5), horastart datetime, tiempofin varchar(20));
-- aviso de salida a ruta de una orden (Ordenes_Abiertas): modo S = salida, C = concluida
CREATE TABLE carga_descarga (id int IDENTITY(1,1), noos varchar(20), modo varchar(2), fechamodo datetime, nick_moni varchar(50));
-- ordenes de trabajo (orden de servicio PDF de Planeacion; cobranza le pone el numero de factura)
CREATE TABLE ordentrabajo (id int IDENTITY(1,1), nombre_cliente varchar(250), origen varchar(100), destino varchar(100), descripcion varchar(250), email_operador varchar(50), noeconomico varchar(20), custodio varchar(20), modo varchar(1), open_close varchar(2), fechacaptura datetime, fechaautorizado datetime, fechaviaje datetime, km decimal(18,2), precio decimal(18,2), factura int);
-- consumo de gas del celular por orden de servicio (orden de servicio PDF)
CREATE TABLE consumogas (id int IDENTITY(1,1), noos int, km decimal(18,2), monto decimal(18,2), fecha datetime);
-- catalogos del SAT de la carta porte (base central, readdataset2 conexion 2), con unas claves
CREATE TABLE servicio_postal (cp varchar(5), colonia varchar(100), codigoedo varchar(3), localidad varchar(5), municipio varchar(5));
CREATE TABLE colonia (c_colonia varchar(5), cp varchar(5), nombre varchar(100));
CREATE TABLE municipio (clave varchar(5), code_estado varchar(3), descripcion varchar(150));
CREATE TABLE c_ClaveUnidadPeso (clave varchar(5), nombre varchar(100));
CREATE TABLE c_ClaveProdServCP (clave varchar(8), descripcion varchar(250));
INSERT INTO servicio_postal (cp, colonia, codigoedo, localidad, municipio) VALUES ('64000', 'Monterrey Centro', 'NLE', '07', '039');
INSERT INTO servicio_postal (cp, colonia, codigoedo, localidad, municipio) VALUES ('64000', 'Obispado', 'NLE', '07', '039');
INSERT INTO colonia (c_colonia, cp, nombre) VALUES ('0001', '64000', 'Monterrey Centro');
INSERT INTO colonia (c_colonia, cp, nombre) VALUES ('0002', '64000', 'Obispado');
INSERT INTO municipio (clave, code_estado, descripcion) VALUES ('039', 'NLE', 'Monterrey');
INSERT INTO c_ClaveUnidadPeso (clave, nombre) VALUES ('KGM', 'Kilogramo');
INSERT INTO c_ClaveUnidadPeso (clave, nombre) VALUES ('XBX', 'Caja');
INSERT INTO c_ClaveProdServCP (clave, descripcion) VALUES ('24121500', 'Cajas de empaque');
INSERT INTO c_ClaveProdServCP (clave, descripcion) VALUES ('31161500', 'Tornillos');
-- seed: el usuario admin en el grupo PLANEACION (responsable) y un segundo usuario de tickets del mismo grupo
INSERT INTO gestion_empresa (email, nombre, grupo, telefono, responsable) VALUES ('admin@demo.example', 'ADMINISTRADOR', 'PLANEACION', '8110000000', 'S');
INSERT INTO gestion_empresa (email, nombre, grupo, telefono, responsable) VALUES ('operaciones@demo.example', 'OPERACIONES', 'PLANEACION', '8110000001', 'N');
INSERT INTO user_gestion (nick, nombre, telefono, grupo, empresa, domain_local, fototxt) VALUES ('admin@demo.example', 'ADMINISTRADOR', '8110000000', 'PLANEACION', 'DEMO', '', '/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAA0JCgsKCA0LCgsODg0PEyAVExISEyccHhcgLikxMC4pLSwzOko+MzZGNywtQFdBRkxOUlNSMj5aYVpQYEpRUk//2wBDAQ4ODhMREyYVFSZPNS01T09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT0//wAARCAAQABADASIAAhEBAxEB/8QAFQABAQAAAAAAAAAAAAAAAAAAAAX/xAAUEAEAAAAAAAAAAAAAAAAAAAAA/8QAFQEBAQAAAAAAAAAAAAAAAAAABQb/xAAUEQEAAAAAAAAAAAAAAAAAAAAA/9oADAMBAAIRAxEAPwCaAohj/9k=');
INSERT INTO user_gestion (nick, nombre, telefono, grupo, empresa, domain_local, fototxt) VALUES ('operaciones@demo.example', 'OPERACIONES', '8110000001', 'PLANEACION', 'DEMO', '', '/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAA0JCgsKCA0LCgsODg0PEyAVExISEyccHhcgLikxMC4pLSwzOko+MzZGNywtQFdBRkxOUlNSMj5aYVpQYEpRUk//2wBDAQ4ODhMREyYVFSZPNS01T09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT09PT0//wAARCAAQABADASIAAhEBAxEB/8QAFQABAQAAAAAAAAAAAAAAAAAAAAX/xAAUEAEAAAAAAAAAAAAAAAAAAAAA/8QAFQEBAQAAAAAAAAAAAAAAAAAABQb/xAAUEQEAAAAAAAAAAAAAAAAAAAAA/9oADAMBAAIRAxEAPwCaAohj/9k=');
-- produc: duplica (Utileria > Duplicar) copia tambien articul.slinea a articul_almacen
ALTER TABLE articul ADD slinea varchar(50);
-- Compras3: el pago a proveedores lee de cada factura provisionada sus retenciones e IEPS
ALTER TABLE poliza_itemIII ADD isrretenido decimal(18,2), ivaretenido decimal(18,2), ieps decimal(18,2), cedular decimal(18,2);

-- Budgets y Proyectos
-- numero de la orden de compra que Budgets "Generar OC" toma con @@IDENTITY; proveedores del presupuesto de cada empresa
-- (Budgets lee "prov_" + usuario: aqui la de la empresa sembrada DEMO)
CREATE TABLE noordencompra (id int IDENTITY(1,1) NOT NULL, nick varchar(30));
CREATE TABLE prov_DEMO (noprov int, nombre varchar(250), usuario varchar(30), email varchar(100));
-- proyectos: "Verificar Tablas" (maketables) la crea sin descompactado, que Proyectos lee y graba al desempacar los tickets
-- de cada proyecto; va aqui con las columnas de maketables y esa, y maketables ve que existe y la deja
CREATE TABLE proyectos (id int IDENTITY(1,1) NOT NULL, proyecto varchar(50), usuario varchar(60), cuenta varchar(18), subproyecto varchar(50), cliente int, abierto varchar(2), noticket varchar(20), fecha datetime, fechaini datetime, duracion int, presupuesto decimal(20,2), comentario varchar(100), desarrolla varchar(60), grupo varchar(40), seriada varchar(2), telefono varchar(14), descompactado varchar(2));
-- Compras3: formas de pago de cuentas por pagar; Compras3 las lee de la base central (llenacombo2 conexion 2) y ningun codigo la crea alli (creartablas.make_cp, que nada llama, la crea en la de la empresa con estos renglones)
CREATE TABLE metodopago_cxp (id int, descripcion varchar(40), clave varchar(2));
INSERT into metodopago_cxp(id,descripcion,clave) values(1,'Efectivo','01');
INSERT into metodopago_cxp(id,descripcion,clave) values(2,'Cheque','02');
INSERT into metodopago_cxp(id,descripcion,clave) values(3,'Transferencia','03');
INSERT into metodopago_cxp(id,descripcion,clave) values(4,'Tarjetas de Credito','04');
INSERT into metodopago_cxp(id,descripcion,clave) values(5,'Monederos Electronicos','05');
INSERT into metodopago_cxp(id,descripcion,clave) values(6,'Dinero Electronico','06');
INSERT into metodopago_cxp(id,descripcion,clave) values(7,'Tarjetas Digitales','07');
INSERT into metodopago_cxp(id,descripcion,clave) values(8,'Vales de despensa','08');
INSERT into metodopago_cxp(id,descripcion,clave) values(9,'Bienes','09');
INSERT into metodopago_cxp(id,descripcion,clave) values(10,'Servicio','10');
INSERT into metodopago_cxp(id,descripcion,clave) values(11,'Por cuenta de tercero','11');
INSERT into metodopago_cxp(id,descripcion,clave) values(12,'Dacion en pago','12');
INSERT into metodopago_cxp(id,descripcion,clave) values(13,'Pago por Suberogacion','13');
INSERT into metodopago_cxp(id,descripcion,clave) values(14,'Pago por consignacion','14');
INSERT into metodopago_cxp(id,descripcion,clave) values(15,'Condonacion','15');
INSERT into metodopago_cxp(id,descripcion,clave) values(16,'Cancelacion','16');
INSERT into metodopago_cxp(id,descripcion,clave) values(17,'Compensacion','17');
INSERT into metodopago_cxp(id,descripcion,clave) values(98,'NA','98');
INSERT into metodopago_cxp(id,descripcion,clave) values(99,'Otros','99');
-- ctrlftp: las provisiones de facturas web (button21) buscan al proveedor de prov_<usuario> por su rfc
ALTER TABLE prov_DEMO ADD rfc varchar(50);
-- ctrlftp: conciliar la carpeta de xml de un proveedor (button3) lee los proveedores y las polizas de la empresa nota30
CREATE TABLE prov_nota30 (noprov int, nombre varchar(250), rfc varchar(50), usuario varchar(30));
CREATE TABLE polhd_nota30 (nopoliza bigint IDENTITY(1,1) NOT NULL, referencia varchar(100), fecha datetime, comentario varchar(200), debe decimal(18,2), haber decimal(18,2), tipo varchar(1), usuario varchar(30));
-- nomina: documentos del empleado subidos por FTP (nomina.13 arriba) y cambios de salario (nomina.13 button11)
CREATE TABLE nomina_picture (id int IDENTITY(1,1), imagen image, noempleado int, nombre_file varchar(200));
CREATE TABLE nom_salarychange (id int IDENTITY(1,1), noempleado int, newsalary decimal(18,2), fechacambio datetime);

-- the seeded user's point of sale deducts what it sells from the user's warehouse (accesos.descxptovta, "Descuento Almacen" of empresa's users)
UPDATE accesos SET descxptovta='Si' WHERE nick='admin';
-- nomina: la nomina de solo vacaciones (nomina.16) lee el importe gravado y exento de cada renglon de vacaciones_pay
ALTER TABLE vacaciones_pay ADD grabado decimal(14,2), exento decimal(14,2);
-- nomina: los codigos postales de un estado (nomina.18 bedos_Leave) se buscan en cp_tabla por el id del estado
ALTER TABLE estados ADD id varchar(3);
UPDATE estados SET id=edo;
-- nomina: la poliza de nomina (nomina.8 toolStripMenuItem1) abona el neto a la cuenta del catalogo marcada esnomina='ACREEDORES
-- DIVERSOS'; la de periodos anteriores suma el descuento de infonavit del calculo al concepto AMORTIZACION INFONAVIT (plantilla
-- PRUEBA, que checaconceptos copia a la empresa con los demas conceptos)
INSERT INTO catalogo (cuenta, descripcion, tipo, capturable, usuario, esnomina) VALUES ('2105-0001-000', 'ACREEDORES DIVERSOS', 'Acreedora', 'S', 'DEMO', 'ACREEDORES DIVERSOS');
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) VALUES (6, 'AMORTIZACION INFONAVIT', 0, 'S', '2180-0001-000', 'INFONAVIT POR PAGAR', 'Acreedora', 'NOMINA', 'N', 'S', '', '010', '010', 'PRUEBA');
-- cobranza: con los conceptos de ventas y cobranza de arriba la empresa DEMO ya tiene renglones en nom_conceptos, y nomina.checaconceptos
-- copia la plantilla PRUEBA solo a una empresa sin ninguno: los conceptos de la plantilla se le copian aqui, al final, como los copia
-- checaconceptos la primera vez que se calcula una nomina
INSERT INTO nom_conceptos (num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, usuario) SELECT num_concepto, concepto, monto, deducible, cuenta, descripcion, origen, tipo, xcalc, noborrar, formula, claveshcp, clave, 'DEMO' FROM nom_conceptos WHERE usuario='PRUEBA';
-- produc: el tipo de articulo se elige de la lista de obrador_tipos (lecturaclientes); la tabla es la de maketables.tipos, y los
-- tipos de la empresa (la forma Tipos que los captura no es parte del programa): Arrendamiento es el que lee TxtTipo_Leave
CREATE TABLE obrador_tipos(id int IDENTITY(1,1), tipo varchar(20), usuario varchar(30));
INSERT INTO obrador_tipos (tipo, usuario) VALUES ('PRODUCTO', 'DEMO');
INSERT INTO obrador_tipos (tipo, usuario) VALUES ('SERVICIO', 'DEMO');
INSERT INTO obrador_tipos (tipo, usuario) VALUES ('Arrendamiento', 'DEMO');
