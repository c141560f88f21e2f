// Stand-in for Microsoft SQL Server: one client connection speaking TDS 7.4 (what Mono's System.Data.SqlClient sends):
// PRELOGIN, LOGIN7, SQL batches, RPC (sp_executesql), transaction manager requests and attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    class Sesion
    {
        Stream red;
        int tamPaquete = 4096;
        Motor motor;
        string datos, esquema;
        static int siguienteSpid = 51;
        int spid;

        public Sesion(TcpClient cliente, string datos, string esquema)
        {
            cliente.NoDelay = true;
            red = cliente.GetStream();
            this.datos = datos;
            this.esquema = esquema;
            spid = System.Threading.Interlocked.Increment(ref siguienteSpid);
        }

        // reads one whole message (all its packets); returns its type, or -1 when the client went away
        int LeerMensaje(out byte[] cuerpo, out byte estado)
        {
            var ms = new MemoryStream();
            byte tipo = 0; estado = 0;
            var cab = new byte[8];
            while (true)
            {
                if (!Leer(cab, 8)) { cuerpo = null; return -1; }
                tipo = cab[0];
                if (ms.Length == 0) estado = cab[1];
                int largo = (cab[2] << 8) | cab[3];
                var datosPaq = new byte[largo - 8];
                if (!Leer(datosPaq, datosPaq.Length)) { cuerpo = null; return -1; }
                ms.Write(datosPaq, 0, datosPaq.Length);
                if ((cab[1] & 1) != 0) break;
            }
            cuerpo = ms.ToArray();
            return tipo;
        }

        bool Leer(byte[] b, int n)
        {
            int hecho = 0;
            while (hecho < n)
            {
                int r = red.Read(b, hecho, n - hecho);
                if (r <= 0) return false;
                hecho += r;
            }
            return true;
        }

        void Enviar(byte tipo, byte[] datosMsg)
        {
            int max = tamPaquete - 8;
            int pos = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, datosMsg.Length - pos);
                bool ultimo = pos + n >= datosMsg.Length;
                var paq = new byte[n + 8];
                paq[0] = tipo; paq[1] = (byte)(ultimo ? 1 : 0);
                paq[2] = (byte)((n + 8) >> 8); paq[3] = (byte)(n + 8);
                paq[4] = (byte)(spid >> 8); paq[5] = (byte)spid; paq[6] = id++; paq[7] = 0;
                Buffer.BlockCopy(datosMsg, pos, paq, 8, n);
                red.Write(paq, 0, paq.Length);
                pos += n;
            } while (pos < datosMsg.Length);
            red.Flush();
        }

        public void Atender()
        {
            try
            {
                while (true)
                {
                    byte[] cuerpo; byte estado;
                    int tipo = LeerMensaje(out cuerpo, out estado);
                    if (tipo < 0) break;
                    switch (tipo)
                    {
                        // The client's PRELOGIN options are not read; every client gets the same
                        // reply.
                        case 0x12: Prelogin(); break;
                        case 0x10: Login(cuerpo); break;
                        case 0x01: Lote(cuerpo); break;
                        case 0x03:
                            try { Rpc(cuerpo); }
                            catch (Exception ex) when (!(ex is IOException))
                            {
                                var w = new Escritor(); w.Error(ex is ErrorSql ? ((ErrorSql)ex).Numero : 50000, ex.Message); w.Done(0x02, 0, 0, 0xFE); Enviar(4, w.Bytes());
                            }
                            break;
                        case 0x0E: Transaccion(cuerpo); break;
                        // An attention is answered at once with a DONE carrying the attention
                        // flag, and nothing is cancelled, because each request has already run to
                        // its end before the next message is read; SQL Server stops the running
                        // batch.
                        case 0x06:
                            { var w = new Escritor(); w.Done(0x20, 0, 0); Enviar(4, w.Bytes()); }
                            break;
                        // Bulk load and every other message type not listed get error 50000 here,
                        // while SQL Server accepts bulk load.
                        default:
                            { var w = new Escritor(); w.Error(50000, "Unsupported TDS message " + tipo); w.Done(0x02, 0, 0); Enviar(4, w.Bytes()); }
                            break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception ex) { Console.Error.WriteLine("sesion: " + ex); }
            finally
            {
                if (motor != null) motor.Dispose();
                try { red.Close(); } catch { }
            }
        }

        void Prelogin()
        {
            // VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS
            var opciones = new List<byte[]>
            {
                new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[] { },
                new byte[] { 0x00 },
            };
            byte[] claves = { 0, 1, 2, 3, 4 };
            int inicio = opciones.Count * 5 + 1;
            var ms = new MemoryStream();
            int pos = inicio;
            for (int i = 0; i < opciones.Count; i++)
            {
                ms.WriteByte(claves[i]);
                ms.WriteByte((byte)(pos >> 8)); ms.WriteByte((byte)pos);
                ms.WriteByte((byte)(opciones[i].Length >> 8)); ms.WriteByte((byte)opciones[i].Length);
                pos += opciones[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opciones) ms.Write(o, 0, o.Length);
            Enviar(4, ms.ToArray());
        }

        static string Cadena(byte[] b, int baseOff, int offPos)
        {
            int off = b[offPos] | (b[offPos + 1] << 8);
            int len = b[offPos + 2] | (b[offPos + 3] << 8);
            if (len == 0) return "";
            return Encoding.Unicode.GetString(b, baseOff + off, len * 2);
        }

        void Login(byte[] b)
        {
            // Only the requested packet size and the database name are read from LOGIN7; user name
            // and password are ignored, so any login succeeds once the database opens, unlike SQL
            // Server, which checks them.
            int pedido = BitConverter.ToInt32(b, 8);
            string baseDatos = Cadena(b, 0, 68);
            // An empty database name opens master, where SQL Server would use the login's default
            // database.
            if (string.IsNullOrEmpty(baseDatos)) baseDatos = "master";
            var w = new Escritor();
            try
            {
                motor = new Motor(datos, baseDatos, esquema);
            }
            catch (Exception ex)
            {
                w.Error(4060, "Cannot open database \"" + baseDatos + "\" requested by the login. The login failed. " + ex.Message, 11);
                w.Done(0x02, 0, 0);
                Enviar(4, w.Bytes());
                return;
            }
            if (pedido >= 512 && pedido <= 32767) tamPaquete = pedido;
            w.EnvDatabase(baseDatos);
            w.EnvColacion();
            w.EnvLenguaje();
            w.Info(5701, "Changed database context to '" + baseDatos + "'.");
            w.LoginAck();
            w.EnvPaquete(tamPaquete);
            w.Done(0, 0, 0);
            Enviar(4, w.Bytes());
        }

        static int SaltarEncabezados(byte[] b)
        {
            if (b.Length < 4) return 0;
            int total = BitConverter.ToInt32(b, 0);
            if (total < 4 || total > b.Length) return 0;
            return total;
        }

        void Lote(byte[] b)
        {
            int off = SaltarEncabezados(b);
            string sql = Encoding.Unicode.GetString(b, off, b.Length - off);
            var w = new Escritor();
            var resultados = motor.EjecutarLote(sql, null);
            EscribirResultados(w, resultados, false);
            Enviar(4, w.Bytes());
        }

        void Transaccion(byte[] b)
        {
            int off = SaltarEncabezados(b);
            int pedido = b[off] | (b[off + 1] << 8);
            var w = new Escritor();
            try
            {
                // Request types other than these four get a plain DONE, with no error and no
                // effect.
                switch (pedido)
                {
                    case 5: motor.EjecutarLote("BEGIN TRANSACTION", null); w.EnvTransaccion(8, true); break;   // TM_BEGIN_XACT
                    case 7: motor.EjecutarLote("COMMIT", null); w.EnvTransaccion(9, false); break;              // TM_COMMIT_XACT
                    case 8: motor.EjecutarLote("ROLLBACK", null); w.EnvTransaccion(10, false); break;           // TM_ROLLBACK_XACT
                    // TM_SAVE_XACT runs nothing, so no savepoint exists to roll back to.
                    case 9: w.EnvTransaccion(11, true); break;                                                  // TM_SAVE_XACT
                }
                w.Done(0, 0, 0);
            }
            catch (ErrorSql ex) { w.Error(ex.Numero, ex.Message); w.Done(0x02, 0, 0); }
            Enviar(4, w.Bytes());
        }

        void EscribirResultados(Escritor w, List<Resultado> resultados, bool enProc)
        {
            if (resultados.Count == 0) { if (!enProc) w.Done(0, 0, 0); return; }
            for (int i = 0; i < resultados.Count; i++)
            {
                var r = resultados[i];
                bool ultimo = i == resultados.Count - 1;
                ushort mas = (ushort)(ultimo && !enProc ? 0 : 1);
                byte token = (byte)(enProc ? 0xFF : 0xFD);
                if (r.Error != null)
                {
                    w.Error(r.NumeroError, r.Error);
                    w.Done((ushort)(0x02 | mas), 0, 0, token);
                    continue;
                }
                if (r.Columnas != null)
                {
                    w.Metadatos(r.Columnas);
                    foreach (var f in r.Filas) w.Fila(r.Columnas, f);
                    w.Done((ushort)(0x10 | mas), 0xC1, r.Filas.Count, token);
                }
                else if (r.Comando != 0)
                    w.Done((ushort)(0x10 | mas), (ushort)r.Comando, r.Afectadas, token);
                else
                    w.Done(mas, 0, 0, token);
            }
        }

        // RPC: sp_executesql (proc id 10) and friends
        void Rpc(byte[] b)
        {
            int pos = SaltarEncabezados(b);
            var w = new Escritor();
            while (pos < b.Length)
            {
                string proc = null; int procId = 0;
                int nl = b[pos] | (b[pos + 1] << 8); pos += 2;
                if (nl == 0xFFFF) { procId = b[pos] | (b[pos + 1] << 8); pos += 2; }
                else { proc = Encoding.Unicode.GetString(b, pos, nl * 2); pos += nl * 2; }
                pos += 2; // option flags
                var parametros = new List<KeyValuePair<string, object>>();
                while (pos < b.Length && b[pos] != 0x80 && b[pos] != 0xFF && b[pos] != 0xFE)
                {
                    int ln = b[pos++];
                    string nombre = Encoding.Unicode.GetString(b, pos, ln * 2); pos += ln * 2;
                    // Status flags are skipped, so output parameters are never sent back as
                    // RETURNVALUE tokens, as SQL Server sends them.
                    pos++; // status
                    object valor = Lector.Valor(b, ref pos);
                    parametros.Add(new KeyValuePair<string, object>(nombre, valor));
                }
                // The sp_reset_connection branch below changes nothing: temporary tables, SET
                // options and open transactions survive, unlike in SQL Server.
                if (proc != null && proc.StartsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || procId == 10)
                {
                    string sql = parametros.Count > 0 ? Convert.ToString(parametros[0].Value) : "";
                    var dic = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // The second parameter, sp_executesql's declaration list, is skipped: values
                    // keep the types they were sent with and are not checked against the
                    // declarations.
                    for (int i = 2; i < parametros.Count; i++)
                        dic[parametros[i].Key.StartsWith("@") ? parametros[i].Key : "@" + parametros[i].Key] = parametros[i].Value;
                    EscribirResultados(w, motor.EjecutarLote(sql, dic), true);
                }
                else if (proc != null && proc.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) { }
                else
                {
                    // a stored procedure called by name: EXEC name @p=v,...
                    var dic = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    var sb = new StringBuilder("EXEC " + (proc ?? ("#" + procId)));
                    for (int i = 0; i < parametros.Count; i++) { dic[parametros[i].Key] = parametros[i].Value; sb.Append(i == 0 ? " " : ", ").Append(parametros[i].Key); }
                    EscribirResultados(w, motor.EjecutarLote(sb.ToString(), dic), true);
                }
                // The return status is always 0, whatever RETURN value a procedure would give in
                // SQL Server.
                w.ReturnStatus(0);
                if (pos < b.Length && (b[pos] == 0x80 || b[pos] == 0xFF || b[pos] == 0xFE))
                {
                    pos++;
                    w.Done(0x01, 0, 0, 0xFE);
                }
                else w.Done(0, 0, 0, 0xFE);
            }
            Enviar(4, w.Bytes());
        }
    }

    // reads typed values of RPC parameters
    static class Lector
    {
        public static object Valor(byte[] b, ref int p)
        {
            byte t = b[p++];
            switch (t)
            {
                case 0x1F: return null;
                case 0x30: return (int)b[p++];
                case 0x32: return b[p++] != 0;
                case 0x34: { var v = BitConverter.ToInt16(b, p); p += 2; return (int)v; }
                case 0x38: { var v = BitConverter.ToInt32(b, p); p += 4; return v; }
                case 0x7F: { var v = BitConverter.ToInt64(b, p); p += 8; return v; }
                case 0x3B: { var v = BitConverter.ToSingle(b, p); p += 4; return (double)v; }
                case 0x3E: { var v = BitConverter.ToDouble(b, p); p += 8; return v; }
                case 0x3D: { var v = FechaTds(b, p, 8); p += 8; return v; }
                case 0x3A: { var v = FechaTds(b, p, 4); p += 4; return v; }
                case 0x3C: { var v = Dinero(b, p, 8); p += 8; return v; }
                case 0x7A: { var v = Dinero(b, p, 4); p += 4; return v; }
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        p++; // max length
                        int l = b[p++];
                        if (l == 0) return null;
                        object v;
                        switch (t)
                        {
                            case 0x26: v = l == 1 ? (object)(int)b[p] : l == 2 ? (int)BitConverter.ToInt16(b, p) : l == 4 ? (object)BitConverter.ToInt32(b, p) : BitConverter.ToInt64(b, p); break;
                            case 0x68: v = b[p] != 0; break;
                            case 0x6D: v = l == 4 ? (double)BitConverter.ToSingle(b, p) : BitConverter.ToDouble(b, p); break;
                            case 0x6E: v = Dinero(b, p, l); break;
                            case 0x6F: v = FechaTds(b, p, l); break;
                            default: { var g = new byte[16]; Buffer.BlockCopy(b, p, g, 0, 16); v = new Guid(g).ToString(); break; }
                        }
                        p += l;
                        return v;
                    }
                case 0x6A: case 0x6C:
                    {
                        p++; p++; int escala = b[p++];
                        int l = b[p++];
                        if (l == 0) return null;
                        bool positivo = b[p] == 1;
                        var mag = new byte[l];
                        Buffer.BlockCopy(b, p + 1, mag, 0, l - 1);
                        p += l;
                        var entero = new BigInteger(mag);
                        decimal d = (decimal)entero;
                        for (int i = 0; i < escala; i++) d /= 10m;
                        return positivo ? d : -d;
                    }
                case 0x28:
                    {
                        int l = b[p++]; if (l == 0) return null;
                        int dias = b[p] | (b[p + 1] << 8) | (b[p + 2] << 16); p += 3;
                        return new DateTime(1, 1, 1).AddDays(dias);
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int escala = b[p++];
                        int l = b[p++]; if (l == 0) return null;
                        int lt = escala <= 2 ? 3 : escala <= 4 ? 4 : 5;
                        long unidades = 0;
                        for (int i = lt - 1; i >= 0; i--) unidades = (unidades << 8) | b[p + i];
                        long ticks = unidades; for (int i = escala; i < 7; i++) ticks *= 10;
                        p += lt;
                        if (t == 0x29) return new DateTime(1900, 1, 1).AddTicks(ticks);
                        int dias = b[p] | (b[p + 1] << 8) | (b[p + 2] << 16);
                        p += l - lt;
                        // For datetimeoffset (0x2B) the two offset bytes are skipped together with
                        // the date, so the result is the stored UTC date and time with no offset.
                        return new DateTime(1, 1, 1).AddDays(dias).AddTicks(ticks);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = b[p] | (b[p + 1] << 8); p += 2;
                        bool texto = t != 0xA5 && t != 0xAD;
                        bool unicode = t == 0xE7 || t == 0xEF;
                        if (texto) p += 5;
                        byte[] datos;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(b, p); p += 8;
                            if (total == 0xFFFFFFFFFFFFFFFF) return null;
                            var ms = new MemoryStream();
                            while (true)
                            {
                                int trozo = BitConverter.ToInt32(b, p); p += 4;
                                if (trozo == 0) break;
                                ms.Write(b, p, trozo); p += trozo;
                            }
                            datos = ms.ToArray();
                        }
                        else
                        {
                            int l = b[p] | (b[p + 1] << 8); p += 2;
                            if (l == 0xFFFF) return null;
                            datos = new byte[l]; Buffer.BlockCopy(b, p, datos, 0, l); p += l;
                        }
                        if (!texto) return datos;
                        // Non-Unicode text is decoded as code page 1252 whatever collation the
                        // five skipped bytes name, where SQL Server uses that collation's code
                        // page.
                        return unicode ? Encoding.Unicode.GetString(datos) : Encoding.GetEncoding(1252).GetString(datos);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        p += 4; // max length
                        if (t != 0x22) p += 5;
                        int l = BitConverter.ToInt32(b, p); p += 4;
                        if (l == -1) return null;
                        var datos = new byte[l]; Buffer.BlockCopy(b, p, datos, 0, l); p += l;
                        if (t == 0x22) return datos;
                        return t == 0x63 ? Encoding.Unicode.GetString(datos) : Encoding.GetEncoding(1252).GetString(datos);
                    }
                default:
                    // Types not handled above, such as sql_variant, xml or table-valued
                    // parameters, fail the RPC here; SQL Server accepts them.
                    throw new ErrorSql("Unsupported parameter type 0x" + t.ToString("X2"));
            }
        }

        static DateTime FechaTds(byte[] b, int p, int l)
        {
            if (l == 4)
            {
                int dias = BitConverter.ToUInt16(b, p), minutos = BitConverter.ToUInt16(b, p + 2);
                return new DateTime(1900, 1, 1).AddDays(dias).AddMinutes(minutos);
            }
            int d = BitConverter.ToInt32(b, p);
            uint tics = BitConverter.ToUInt32(b, p + 4);
            return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(tics * 10.0 / 3.0));
        }

        static decimal Dinero(byte[] b, int p, int l)
        {
            long v = l == 4 ? BitConverter.ToInt32(b, p) : ((long)BitConverter.ToInt32(b, p) << 32) | BitConverter.ToUInt32(b, p + 4);
            return v / 10000m;
        }
    }

    // builds the tokens of a reply
    class Escritor
    {
        MemoryStream ms = new MemoryStream();
        public byte[] Bytes() { return ms.ToArray(); }
        void B(byte v) { ms.WriteByte(v); }
        void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
        void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
        void Crudo(byte[] b) { ms.Write(b, 0, b.Length); }
        void BVarchar(string s) { B((byte)s.Length); Crudo(Encoding.Unicode.GetBytes(s)); }
        void UsVarchar(string s) { U16(s.Length); Crudo(Encoding.Unicode.GetBytes(s)); }

        static readonly byte[] Colacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        void Env(byte tipo, byte[] nuevo, byte[] viejo)
        {
            B(0xE3); U16(1 + nuevo.Length + viejo.Length); B(tipo); Crudo(nuevo); Crudo(viejo);
        }
        static byte[] BV(string s) { var r = new byte[1 + s.Length * 2]; r[0] = (byte)s.Length; Encoding.Unicode.GetBytes(s, 0, s.Length, r, 1); return r; }

        public void EnvDatabase(string db) { Env(1, BV(db), BV("master")); }
        public void EnvLenguaje() { Env(2, BV("us_english"), BV("")); }
        public void EnvPaquete(int n) { Env(4, BV(n.ToString()), BV("4096")); }
        public void EnvColacion() { var n = new byte[6]; n[0] = 5; Buffer.BlockCopy(Colacion, 0, n, 1, 5); Env(7, n, new byte[] { 0 }); }
        public void EnvTransaccion(byte tipo, bool empieza)
        {
            // Every transaction gets the same descriptor value 1, where SQL Server hands out a
            // distinct one per transaction.
            var desc = new byte[9]; desc[0] = 8; desc[1] = 1;
            if (empieza) Env(tipo, desc, new byte[] { 0 }); else Env(tipo, new byte[] { 0 }, desc);
        }

        public void LoginAck()
        {
            string prog = "Microsoft SQL Server";
            B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
            B(1); B(0x74); B(0x00); B(0x00); B(0x04);
            BVarchar(prog);
            B(15); B(0); B(0x07); B(0xD0);
        }

        public void Info(int numero, string msg) { Mensaje(0xAB, numero, msg, 0); }
        public void Error(int numero, string msg, byte clase = 16) { Mensaje(0xAA, numero, msg, clase); }
        void Mensaje(byte token, int numero, string msg, byte clase)
        {
            if (msg.Length > 4000) msg = msg.Substring(0, 4000);
            string srv = "tds";
            B(token); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + srv.Length * 2 + 1 + 4);
            U32((uint)numero); B(1); B(clase); UsVarchar(msg); BVarchar(srv); BVarchar(""); U32(1);
        }

        public void Done(ushort estado, ushort cmd, long filas, byte token = 0xFD)
        {
            B(token); U16(estado); U16(cmd); U64((ulong)filas);
        }
        public void ReturnStatus(int v) { B(0x79); U32((uint)v); }

        public void Metadatos(List<Columna> cols)
        {
            B(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                U32(0); U16(0x0001 | 0x0008);
                switch (c.Tipo)
                {
                    case Tipo.Int: B(0x26); B(4); break;
                    case Tipo.BigInt: B(0x26); B(8); break;
                    case Tipo.SmallInt: B(0x26); B(2); break;
                    case Tipo.TinyInt: B(0x26); B(1); break;
                    case Tipo.Bit: B(0x68); B(1); break;
                    case Tipo.Float: B(0x6D); B(8); break;
                    case Tipo.Real: B(0x6D); B(4); break;
                    // Decimal columns always report precision 38 whatever their declared
                    // precision; only the scale is carried.
                    case Tipo.Decimal: B(0x6A); B(17); B(38); B((byte)c.Escala); break;
                    case Tipo.DateTime: B(0x6F); B(8); break;
                    // Non-max text and binary columns always report 8000 bytes as their length,
                    // not their declared size.
                    case Tipo.NVarChar: B(0xE7); U16(c.Largo ? 0xFFFF : 8000); Crudo(Colacion); break;
                    case Tipo.VarBinary: B(0xA5); U16(c.Largo ? 0xFFFF : 8000); break;
                }
                BVarchar(c.Nombre ?? "");
            }
        }

        public void Fila(List<Columna> cols, object[] valores)
        {
            B(0xD1);
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i]; object v = valores[i];
                switch (c.Tipo)
                {
                    case Tipo.Int: if (v == null) B(0); else { B(4); U32((uint)(int)v); } break;
                    case Tipo.BigInt: if (v == null) B(0); else { B(8); U64((ulong)(long)v); } break;
                    case Tipo.SmallInt: if (v == null) B(0); else { B(2); U16((short)v); } break;
                    case Tipo.TinyInt: if (v == null) B(0); else { B(1); B((byte)v); } break;
                    case Tipo.Bit: if (v == null) B(0); else { B(1); B((byte)((bool)v ? 1 : 0)); } break;
                    case Tipo.Float: if (v == null) B(0); else { B(8); Crudo(BitConverter.GetBytes((double)v)); } break;
                    case Tipo.Real: if (v == null) B(0); else { B(4); Crudo(BitConverter.GetBytes((float)v)); } break;
                    case Tipo.Decimal:
                        if (v == null) B(0);
                        else
                        {
                            decimal d = Math.Round((decimal)v, Math.Min(c.Escala, 28), MidpointRounding.AwayFromZero);
                            int[] bits = decimal.GetBits(d);
                            int esc = (bits[3] >> 16) & 0xFF;
                            var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                            for (int k = esc; k < c.Escala; k++) mag *= 10;
                            var mb = mag.ToByteArray();
                            var dat = new byte[16];
                            Buffer.BlockCopy(mb, 0, dat, 0, Math.Min(16, mb.Length));
                            B(17); B((byte)(d < 0 ? 0 : 1)); Crudo(dat);
                        }
                        break;
                    case Tipo.DateTime:
                        if (v == null) B(0);
                        else
                        {
                            DateTime f = (DateTime)v;
                            // Dates before 1753 are raised to 1 January 1753 instead of failing as
                            // out of range, as a SQL Server datetime would.
                            if (f < new DateTime(1753, 1, 1)) f = new DateTime(1753, 1, 1);
                            var baseF = new DateTime(1900, 1, 1);
                            int dias = (int)Math.Floor((f.Date - baseF).TotalDays);
                            uint tics = (uint)Math.Round((f - f.Date).TotalMilliseconds * 0.3);
                            if (tics >= 25920000) tics = 25919999;
                            B(8); U32((uint)dias); U32(tics);
                        }
                        break;
                    case Tipo.NVarChar:
                    case Tipo.VarBinary:
                        {
                            byte[] dat = v == null ? null : c.Tipo == Tipo.NVarChar ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                            if (c.Largo)
                            {
                                if (dat == null) U64(0xFFFFFFFFFFFFFFFF);
                                else
                                {
                                    U64((ulong)dat.Length);
                                    if (dat.Length > 0) { U32((uint)dat.Length); Crudo(dat); }
                                    U32(0);
                                }
                            }
                            else if (dat == null) U16(0xFFFF);
                            else { U16(dat.Length); Crudo(dat); }
                        }
                        break;
                }
            }
        }
    }
}
