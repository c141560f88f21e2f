namespace test2.Properties {
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("test2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap HAPPY {
            get {
                object obj = ResourceManager.GetObject("HAPPY", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap loader_white {
            get {
                object obj = ResourceManager.GetObject("loader_white", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
            internal static global::System.Drawing.Bitmap BAJA {
            get {
                object obj = ResourceManager.GetObject("BAJA", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CONSUL1 {
            get {
                object obj = ResourceManager.GetObject("CONSUL1", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap EXIT {
            get {
                object obj = ResourceManager.GetObject("EXIT", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap IMPRIME {
            get {
                object obj = ResourceManager.GetObject("IMPRIME", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SALIR {
            get {
                object obj = ResourceManager.GetObject("SALIR", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _new {
            get {
                object obj = ResourceManager.GetObject("_new", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap accept {
            get {
                object obj = ResourceManager.GetObject("accept", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap browse {
            get {
                object obj = ResourceManager.GetObject("browse", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap cancel {
            get {
                object obj = ResourceManager.GetObject("cancel", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap clock {
            get {
                object obj = ResourceManager.GetObject("clock", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap emailico {
            get {
                object obj = ResourceManager.GetObject("emailico", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap excelFile1 {
            get {
                object obj = ResourceManager.GetObject("excelFile1", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap histograma {
            get {
                object obj = ResourceManager.GetObject("histograma", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap label {
            get {
                object obj = ResourceManager.GetObject("label", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap modifica {
            get {
                object obj = ResourceManager.GetObject("modifica", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new1 {
            get {
                object obj = ResourceManager.GetObject("new1", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap printer {
            get {
                object obj = ResourceManager.GetObject("printer", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap remark {
            get {
                object obj = ResourceManager.GetObject("remark", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap stikynotes {
            get {
                object obj = ResourceManager.GetObject("stikynotes", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap whatssapp {
            get {
                object obj = ResourceManager.GetObject("whatssapp", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap who {
            get {
                object obj = ResourceManager.GetObject("who", null);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
