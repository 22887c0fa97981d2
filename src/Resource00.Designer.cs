namespace LS_Tool {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource00 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource00() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LS_Tool.Resource00", typeof(Resource00).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap _12V_24V_NV5 {
            get {
                object obj = ResourceManager.GetObject("12V/24V NV5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap _12V_24V_NV5_TOUCH {
            get {
                object obj = ResourceManager.GetObject("12V/24V NV5 TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap CYL {
            get {
                object obj = ResourceManager.GetObject("CYL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap FUSE_01 {
            get {
                object obj = ResourceManager.GetObject("FUSE_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap FUSE_02 {
            get {
                object obj = ResourceManager.GetObject("FUSE_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap HBK {
            get {
                object obj = ResourceManager.GetObject("HBK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap HFR {
            get {
                object obj = ResourceManager.GetObject("HFR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LEN {
            get {
                object obj = ResourceManager.GetObject("LEN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LEVELLING {
            get {
                object obj = ResourceManager.GetObject("LEVELLING", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_ENG {
            get {
                return ResourceManager.GetString("lic.ENG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_ESP {
            get {
                return ResourceManager.GetString("lic.ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_FRA {
            get {
                return ResourceManager.GetString("lic.FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_GER {
            get {
                return ResourceManager.GetString("lic.GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_ITA {
            get {
                return ResourceManager.GetString("lic.ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata.
        /// </summary>
        internal static string lic_NET {
            get {
                return ResourceManager.GetString("lic.NET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Meltator_logo_icona_64x64 {
            get {
                object obj = ResourceManager.GetObject("Meltator_logo_icona_64x64", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Logo_no_sfondo_grande {
            get {
                object obj = ResourceManager.GetObject("Logo-no-sfondo-grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LQH_12V_NV5 {
            get {
                object obj = ResourceManager.GetObject("LQH 12V NV5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LQH_12V_NV5_TOUCH {
            get {
                object obj = ResourceManager.GetObject("LQH 12V NV5 TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LQH_USB_01_TOUCH {
            get {
                object obj = ResourceManager.GetObject("LQH_USB_01_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LQH_USB_02_TOUCH {
            get {
                object obj = ResourceManager.GetObject("LQH_USB_02_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap LQH_USB_03_TOUCH {
            get {
                object obj = ResourceManager.GetObject("LQH_USB_03_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon MA_VE_LS_32x32 {
            get {
                object obj = ResourceManager.GetObject("MELDEDEX LS 32x32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap QUICKLIFT {
            get {
                object obj = ResourceManager.GetObject("QUICKLIFT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ENG {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ENG", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ENG_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ENG_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ESP {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ESP", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ESP_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ESP_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_FRA {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_FRA", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_FRA_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_FRA_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_GER {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_GER", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_GER_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_GER_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ITA {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ITA", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_ITA_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_ITA_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_NET {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_NET", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_adv_NET_user {
            get {
                object obj = ResourceManager.GetObject("rtb_adv_NET_user", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ENG {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ENG", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ENG_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ENG_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ENG_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ENG_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ESP {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ESP", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ESP_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ESP_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ESP_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ESP_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_FRA {
            get {
                object obj = ResourceManager.GetObject("rtb_step_FRA", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_FRA_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_FRA_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_FRA_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_FRA_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_GER {
            get {
                object obj = ResourceManager.GetObject("rtb_step_GER", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_GER_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_GER_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_GER_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_GER_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ITA {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ITA", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ITA_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ITA_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_ITA_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_ITA_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_NET {
            get {
                object obj = ResourceManager.GetObject("rtb_step_NET", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_NET_prod {
            get {
                object obj = ResourceManager.GetObject("rtb_step_NET_prod", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo Byte[] localizzata.
        /// </summary>
        internal static byte[] rtb_step_NET_Touch {
            get {
                object obj = ResourceManager.GetObject("rtb_step_NET_Touch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_01 {
            get {
                object obj = ResourceManager.GetObject("USB_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_01_TOUCH {
            get {
                object obj = ResourceManager.GetObject("USB_01_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_02 {
            get {
                object obj = ResourceManager.GetObject("USB_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_02_TOUCH {
            get {
                object obj = ResourceManager.GetObject("USB_02_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_03 {
            get {
                object obj = ResourceManager.GetObject("USB_03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_03_TOUCH {
            get {
                object obj = ResourceManager.GetObject("USB_03_TOUCH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap USB_CABLE_PC {
            get {
                object obj = ResourceManager.GetObject("USB_CABLE_PC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
