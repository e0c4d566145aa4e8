namespace GaldaRa.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GaldaRa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        // each image is read once and kept: the controls draw them on every paint
        private static System.Collections.Generic.Dictionary<string, System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.Dictionary<string, System.Drawing.Bitmap>();

        private static System.Drawing.Bitmap GetBitmap(string name) {
            System.Drawing.Bitmap bmp;
            if (!bitmaps.TryGetValue(name, out bmp)) {
                bmp = (System.Drawing.Bitmap)ResourceManager.GetObject(name, resourceCulture);
                bitmaps[name] = bmp;
            }
            return bmp;
        }

        internal static System.Drawing.Bitmap devnode01 {
            get {
                return GetBitmap("devnode01");
            }
        }

        internal static System.Drawing.Bitmap devnode02 {
            get {
                return GetBitmap("devnode02");
            }
        }

        internal static System.Drawing.Bitmap devnode03 {
            get {
                return GetBitmap("devnode03");
            }
        }

        internal static System.Drawing.Bitmap devnode04 {
            get {
                return GetBitmap("devnode04");
            }
        }

        internal static System.Drawing.Bitmap check_on {
            get {
                return GetBitmap("check_on");
            }
        }

        internal static System.Drawing.Bitmap check_off {
            get {
                return GetBitmap("check_off");
            }
        }

        internal static System.Drawing.Bitmap check_dev {
            get {
                return GetBitmap("check_dev");
            }
        }

        internal static System.Drawing.Bitmap check_mid {
            get {
                return GetBitmap("check_mid");
            }
        }

        internal static System.Drawing.Bitmap check_peak {
            get {
                return GetBitmap("check_peak");
            }
        }

        internal static System.Drawing.Bitmap check_bad {
            get {
                return GetBitmap("check_bad");
            }
        }

        internal static System.Drawing.Bitmap check_bas {
            get {
                return GetBitmap("check_bas");
            }
        }
    }
}
