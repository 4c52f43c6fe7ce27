// Stand-in for AppStrings.Messages, the program's table of hidden strings. Its data is not in
// the repository and is not rebuilt here: every member returns an opaque token made from its own
// name, never readable text. Where a caller's own logic needs a property of the value, the token
// has that property and no more, and a comment names the caller.
namespace AppStrings
{
    public static class Messages
    {
        private static readonly string Sep = System.IO.Path.DirectorySeparatorChar.ToString();

        /// <summary>The name, marked so that names differing only in case stay distinct.</summary>
        private static string Distinct(string name)
        {
            int mask = 0;
            for (int i = 0; i < name.Length; i++)
                if (char.IsUpper(name[i]))
                    mask |= 1 << i;
            return name + "~" + mask;
        }

        public static string ag() { return "ag"; }
        public static string aj() { return "aj"; }
        public static string aP() { return "aP"; }
        public static string AppTitle() { return "AppTitle"; }
        public static string be() { return "be"; }
        public static string BJ() { return "BJ"; }
        public static string BL() { return "BL"; }
        public static string Bl() { return "Bl"; }
        public static string bl() { return "bl"; }
        public static string BM() { return "BM"; }
        public static string Bm() { return "Bm"; }
        public static string Bn() { return "Bn"; }
        // Appended to the documents folder, and told apart by EndsWith
        public static string bV() { return Sep; }
        public static string Ca() { return "Ca"; }
        public static string cA() { return "cA"; }
        public static string Ck() { return "Ck"; }
        public static string ConnectCancelled() { return "ConnectCancelled"; }
        public static string ConnectingStatusPrefix() { return "ConnectingStatusPrefix"; }
        // Names a file: distinct ignoring case
        public static string CQ() { return Distinct("CQ"); }
        public static string cS() { return "cS"; }
        public static string CsvPasteFailed() { return "CsvPasteFailed"; }
        // The CSV copy writes these three, and my_paste_csv splits on the characters themselves
        public static string CsvQuote() { return "\""; }
        public static string CsvSeparatorComma() { return ","; }
        public static string CsvSeparatorSemicolon() { return ";"; }
        public static string CtrlPressedText() { return "CtrlPressedText"; }
        public static string CtrlReleasedText() { return "CtrlReleasedText"; }
        public static string Cv() { return "Cv"; }
        public static string dA() { return "dA"; }
        public static string da() { return "da"; }
        public static string dB() { return "dB"; }
        public static string db() { return "db"; }
        public static string dC() { return "dC"; }
        public static string dc() { return "dc"; }
        public static string Dd() { return "Dd"; }
        public static string dD() { return "dD"; }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string dd() { return dD() + "1"; }
        public static string DE() { return "DE"; }
        public static string De() { return "De"; }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string dE() { return dD() + "2"; }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string de() { return dD() + "3"; }
        public static string DebugCursorPrefix() { return "DebugCursorPrefix"; }
        public static string DebugIndexText() { return "DebugIndexText"; }
        public static string DebugRowsText() { return "DebugRowsText"; }
        public static string DebugSelectionPrefix() { return "DebugSelectionPrefix"; }
        public static string DebugSeparator() { return "DebugSeparator"; }
        public static string DebugTrimFirst() { return "DebugTrimFirst"; }
        public static string DebugTrimSecond() { return "DebugTrimSecond"; }
        public static string DebugWordEndPrefix() { return "DebugWordEndPrefix"; }
        public static string DF() { return "DF"; }
        // The licence is read from the registry key save_config writes
        public static string Df() { return LicenseRegistryPath(); }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string dF() { return dD() + "4"; }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string df() { return dD() + "5"; }
        // The licence is read from the registry value save_config writes
        public static string DG() { return LicenseCompanyValue(); }
        // The licence is read from the registry value save_config writes
        public static string Dg() { return LicenseKeyValue(); }
        // Do_save_toolbar saves the separators as dD() followed by their count
        public static string dG() { return dD() + "6"; }
        public static string dg() { return "dg"; }
        public static string DH() { return "DH"; }
        public static string Dh() { return "Dh"; }
        public static string dH() { return "dH"; }
        public static string dh() { return "dh"; }
        public static string DI() { return "DI"; }
        public static string Di() { return "Di"; }
        public static string dI() { return "dI"; }
        // A file dialog filter
        public static string di() { return "di|*.di"; }
        public static string DJ() { return "DJ"; }
        public static string Dj() { return "Dj"; }
        public static string dJ() { return "dJ"; }
        public static string dj() { return "dj"; }
        public static string DK() { return "DK"; }
        public static string Dk() { return "Dk"; }
        public static string dK() { return "dK"; }
        public static string dk() { return "dk"; }
        public static string DL() { return "DL"; }
        public static string Dl() { return "Dl"; }
        public static string dL() { return "dL"; }
        public static string dl() { return "dl"; }
        public static string DM() { return "DM"; }
        public static string Dm() { return "Dm"; }
        public static string dM() { return "dM"; }
        public static string dm() { return "dm"; }
        public static string DN() { return "DN"; }
        public static string Dn() { return "Dn"; }
        public static string dN() { return "dN"; }
        public static string dn() { return "dn"; }
        public static string @do() { return "do"; }
        public static string DO() { return "DO"; }
        public static string Do() { return "Do"; }
        public static string dO() { return "dO"; }
        public static string DP() { return "DP"; }
        public static string Dp() { return "Dp"; }
        public static string dP() { return "dP"; }
        public static string dp() { return "dp"; }
        public static string DQ() { return "DQ"; }
        public static string Dq() { return "Dq"; }
        public static string dQ() { return "dQ"; }
        public static string dq() { return "dq"; }
        public static string DR() { return "DR"; }
        public static string Dr() { return "Dr"; }
        public static string dR() { return "dR"; }
        public static string dr() { return "dr"; }
        public static string DS() { return "DS"; }
        public static string Ds() { return "Ds"; }
        public static string dS() { return "dS"; }
        public static string ds() { return "ds"; }
        public static string DT() { return "DT"; }
        public static string Dt() { return "Dt"; }
        public static string dT() { return "dT"; }
        public static string dt() { return "dt"; }
        public static string DU() { return "DU"; }
        public static string Du() { return "Du"; }
        public static string dU() { return "dU"; }
        public static string du() { return "du"; }
        public static string DV() { return "DV"; }
        public static string Dv() { return "Dv"; }
        public static string dV() { return "dV"; }
        public static string dv() { return "dv"; }
        public static string DW() { return "DW"; }
        public static string Dw() { return "Dw"; }
        public static string dW() { return "dW"; }
        public static string dw() { return "dw"; }
        public static string DX() { return "DX"; }
        public static string Dx() { return "Dx"; }
        public static string dX() { return "dX"; }
        public static string dx() { return "dx"; }
        public static string DY() { return "DY"; }
        public static string Dy() { return "Dy"; }
        public static string dY() { return "dY"; }
        public static string dy() { return "dy"; }
        public static string DZ() { return "DZ"; }
        public static string Dz() { return "Dz"; }
        public static string dZ() { return "dZ"; }
        public static string dz() { return "dz"; }
        public static string EA() { return "EA"; }
        public static string Ea() { return "Ea"; }
        public static string eA() { return "eA"; }
        public static string ea() { return "ea"; }
        // Names a file: distinct ignoring case
        public static string EB() { return Distinct("EB"); }
        public static string Eb() { return "Eb"; }
        public static string eB() { return "eB"; }
        public static string eb() { return "eb"; }
        // A clicked "PF1" hotspot is sent as PfKeyPrefix() + "1"
        public static string EC() { return PfKeyPrefix() + 1; }
        // A clicked "PF2" hotspot is sent as PfKeyPrefix() + "2"
        public static string Ec() { return PfKeyPrefix() + 2; }
        public static string eC() { return "eC"; }
        public static string ec() { return "ec"; }
        // A clicked "PF3" hotspot is sent as PfKeyPrefix() + "3"
        public static string ED() { return PfKeyPrefix() + 3; }
        // A clicked "PF4" hotspot is sent as PfKeyPrefix() + "4"
        public static string Ed() { return PfKeyPrefix() + 4; }
        public static string eD() { return "eD"; }
        public static string ed() { return "ed"; }
        // A clicked "PF5" hotspot is sent as PfKeyPrefix() + "5"
        public static string EE() { return PfKeyPrefix() + 5; }
        // A clicked "PF6" hotspot is sent as PfKeyPrefix() + "6"
        public static string Ee() { return PfKeyPrefix() + 6; }
        // A clicked PA hotspot is sent as PaKeyPrefix() + "1"
        public static string eE() { return PaKeyPrefix() + 1; }
        // A clicked PA hotspot is sent as PaKeyPrefix() + "2"
        public static string ee() { return PaKeyPrefix() + 2; }
        // A clicked "PF7" hotspot is sent as PfKeyPrefix() + "7"
        public static string EF() { return PfKeyPrefix() + 7; }
        // A clicked "PF8" hotspot is sent as PfKeyPrefix() + "8"
        public static string Ef() { return PfKeyPrefix() + 8; }
        // A clicked PA hotspot is sent as PaKeyPrefix() + "3"
        public static string eF() { return PaKeyPrefix() + 3; }
        public static string ef() { return "ef"; }
        // A clicked "PF9" hotspot is sent as PfKeyPrefix() + "9"
        public static string EG() { return PfKeyPrefix() + 9; }
        // A clicked "PF10" hotspot is sent as PfKeyPrefix() + "10"
        public static string Eg() { return PfKeyPrefix() + 10; }
        public static string eG() { return "eG"; }
        public static string eg() { return "eg"; }
        // A clicked "PF11" hotspot is sent as PfKeyPrefix() + "11"
        public static string EH() { return PfKeyPrefix() + 11; }
        // A clicked "PF12" hotspot is sent as PfKeyPrefix() + "12"
        public static string Eh() { return PfKeyPrefix() + 12; }
        public static string eH() { return "eH"; }
        public static string eh() { return "eh"; }
        // A clicked "PF13" hotspot is sent as PfKeyPrefix() + "13"
        public static string EI() { return PfKeyPrefix() + 13; }
        // A clicked "PF14" hotspot is sent as PfKeyPrefix() + "14"
        public static string Ei() { return PfKeyPrefix() + 14; }
        public static string eI() { return "eI"; }
        public static string ei() { return "ei"; }
        // A clicked "PF15" hotspot is sent as PfKeyPrefix() + "15"
        public static string EJ() { return PfKeyPrefix() + 15; }
        // A clicked "PF16" hotspot is sent as PfKeyPrefix() + "16"
        public static string Ej() { return PfKeyPrefix() + 16; }
        public static string eJ() { return "eJ"; }
        public static string ej() { return "ej"; }
        // A clicked "PF17" hotspot is sent as PfKeyPrefix() + "17"
        public static string EK() { return PfKeyPrefix() + 17; }
        // A clicked "PF18" hotspot is sent as PfKeyPrefix() + "18"
        public static string Ek() { return PfKeyPrefix() + 18; }
        public static string eK() { return "eK"; }
        public static string ek() { return "ek"; }
        // A clicked "PF19" hotspot is sent as PfKeyPrefix() + "19"
        public static string EL() { return PfKeyPrefix() + 19; }
        // A clicked "PF20" hotspot is sent as PfKeyPrefix() + "20"
        public static string El() { return PfKeyPrefix() + 20; }
        public static string eL() { return "eL"; }
        public static string el() { return "el"; }
        // A clicked "PF21" hotspot is sent as PfKeyPrefix() + "21"
        public static string EM() { return PfKeyPrefix() + 21; }
        // A clicked "PF22" hotspot is sent as PfKeyPrefix() + "22"
        public static string Em() { return PfKeyPrefix() + 22; }
        public static string eM() { return "eM"; }
        public static string em() { return "em"; }
        // A seed or blank value: strings are built on it and "no value" is told by its length
        public static string Empty() { return ""; }
        // A seed or blank value: strings are built on it and "no value" is told by its length
        public static string EmptySetting() { return ""; }
        // A clicked "PF23" hotspot is sent as PfKeyPrefix() + "23"
        public static string EN() { return PfKeyPrefix() + 23; }
        // A clicked "PF24" hotspot is sent as PfKeyPrefix() + "24"
        public static string En() { return PfKeyPrefix() + 24; }
        public static string eN() { return "eN"; }
        public static string en() { return "en"; }
        // ExecuteCommand compares it with the command Ev produces
        public static string EnterCommand() { return Ev(); }
        public static string EO() { return "EO"; }
        public static string Eo() { return "Eo"; }
        public static string eO() { return "eO"; }
        public static string eo() { return "eo"; }
        public static string EP() { return "EP"; }
        public static string Ep() { return "Ep"; }
        public static string eP() { return "eP"; }
        public static string ep() { return "ep"; }
        public static string EQ() { return "EQ"; }
        public static string Eq() { return "Eq"; }
        public static string eQ() { return "eQ"; }
        public static string eq() { return "eq"; }
        public static string ER() { return "ER"; }
        public static string Er() { return "Er"; }
        public static string eR() { return "eR"; }
        public static string er() { return "er"; }
        public static string ES() { return "ES"; }
        public static string Es() { return "Es"; }
        public static string eS() { return "eS"; }
        public static string es() { return "es"; }
        public static string ET() { return "ET"; }
        public static string Et() { return "Et"; }
        public static string eT() { return "eT"; }
        public static string et() { return "et"; }
        public static string EU() { return "EU"; }
        public static string Eu() { return "Eu"; }
        public static string eU() { return "eU"; }
        public static string eu() { return "eu"; }
        public static string EV() { return "EV"; }
        public static string Ev() { return "Ev"; }
        public static string eV() { return "eV"; }
        public static string ev() { return "ev"; }
        public static string EW() { return "EW"; }
        public static string Ew() { return "Ew"; }
        public static string eW() { return "eW"; }
        public static string ew() { return "ew"; }
        public static string EX() { return "EX"; }
        public static string Ex() { return "Ex"; }
        public static string eX() { return "eX"; }
        public static string ex() { return "ex"; }
        public static string EY() { return "EY"; }
        public static string Ey() { return "Ey"; }
        public static string eY() { return "eY"; }
        public static string ey() { return "ey"; }
        public static string EZ() { return "EZ"; }
        public static string Ez() { return "Ez"; }
        public static string eZ() { return "eZ"; }
        public static string ez() { return "ez"; }
        public static string FA() { return "FA"; }
        public static string Fa() { return "Fa"; }
        public static string fA() { return "fA"; }
        public static string fa() { return "fa"; }
        public static string FB() { return "FB"; }
        public static string Fb() { return "Fb"; }
        public static string fB() { return "fB"; }
        public static string fb() { return "fb"; }
        public static string FC() { return "FC"; }
        public static string Fc() { return "Fc"; }
        public static string fC() { return "fC"; }
        public static string fc() { return "fc"; }
        public static string FD() { return "FD"; }
        public static string Fd() { return "Fd"; }
        // An argument is formatted in
        public static string fD() { return "fD {0}"; }
        public static string fd() { return "fd"; }
        public static string FE() { return "FE"; }
        public static string Fe() { return "Fe"; }
        public static string fE() { return "fE"; }
        // A file name appended to the program folder
        public static string fe() { return Sep + "fe"; }
        public static string FF() { return "FF"; }
        public static string Ff() { return "Ff"; }
        public static string fF() { return "fF"; }
        public static string ff() { return "ff"; }
        public static string FG() { return "FG"; }
        public static string Fg() { return "Fg"; }
        public static string fG() { return "fG"; }
        public static string fg() { return "fg"; }
        public static string FH() { return "FH"; }
        public static string Fh() { return "Fh"; }
        public static string fH() { return "fH"; }
        public static string fh() { return "fh"; }
        public static string FI() { return "FI"; }
        public static string Fi() { return "Fi"; }
        // Names a file: distinct ignoring case
        public static string fI() { return Distinct("fI"); }
        // Names a file: distinct ignoring case
        public static string fi() { return Distinct("fi"); }
        // ExecuteCommand compares it with the command ea produces
        public static string FieldAdvanceCommand() { return ea(); }
        public static string FJ() { return "FJ"; }
        public static string Fj() { return "Fj"; }
        // Names a file: distinct ignoring case
        public static string fJ() { return Distinct("fJ"); }
        // Names a file: distinct ignoring case
        public static string fj() { return Distinct("fj"); }
        public static string FK() { return "FK"; }
        public static string Fk() { return "Fk"; }
        // Names a file: distinct ignoring case
        public static string fK() { return Distinct("fK"); }
        // Names a file: distinct ignoring case
        public static string fk() { return Distinct("fk"); }
        public static string FL() { return "FL"; }
        public static string Fl() { return "Fl"; }
        // Names a file: distinct ignoring case
        public static string fL() { return Distinct("fL"); }
        // Names a file: distinct ignoring case
        public static string fl() { return Distinct("fl"); }
        public static string FM() { return "FM"; }
        public static string Fm() { return "Fm"; }
        // Names a file: distinct ignoring case
        public static string fM() { return Distinct("fM"); }
        public static string fm() { return "fm"; }
        public static string FN() { return "FN"; }
        public static string Fn() { return "Fn"; }
        // A file name appended to the program folder
        public static string fN() { return Sep + "fN_"; }
        public static string fn() { return "fn"; }
        public static string FO() { return "FO"; }
        public static string Fo() { return "Fo"; }
        public static string fO() { return "fO"; }
        public static string fo() { return "fo"; }
        public static string FP() { return "FP"; }
        public static string Fp() { return "Fp"; }
        public static string fP() { return "fP"; }
        public static string fp() { return "fp"; }
        public static string FQ() { return "FQ"; }
        public static string Fq() { return "Fq"; }
        public static string fQ() { return "fQ"; }
        // MeasureCharSize divides its width by 10: ten glyphs
        public static string fq() { return "fqfqfqfqfq"; }
        public static string FR() { return "FR"; }
        public static string Fr() { return "Fr"; }
        public static string fR() { return "fR"; }
        public static string fr() { return "fr"; }
        public static string FS() { return "FS"; }
        public static string Fs() { return "Fs"; }
        // Status_online_Click tests the TLS status text with StartsWith(gK())
        public static string fS() { return gK() + "fS"; }
        public static string fs() { return "fs"; }
        public static string FT() { return "FT"; }
        public static string Ft() { return "Ft"; }
        public static string fT() { return "fT"; }
        // A folder appended to the local application data folder
        public static string ft() { return Sep + "ft"; }
        public static string FU() { return "FU"; }
        public static string Fu() { return "Fu"; }
        // The search pattern for the macro files gE() names
        public static string fU() { return "gE*"; }
        public static string fu() { return "fu"; }
        public static string FV() { return "FV"; }
        public static string Fv() { return "Fv"; }
        public static string fV() { return "fV"; }
        // OnMouseDown tests the connecting text with StartsWith(ConnectingStatusPrefix())
        public static string fv() { return ConnectingStatusPrefix() + "fv"; }
        public static string FW() { return "FW"; }
        public static string Fw() { return "Fw"; }
        public static string FX() { return "FX"; }
        public static string Fx() { return "Fx"; }
        public static string fX() { return "fX"; }
        public static string FY() { return "FY"; }
        public static string Fy() { return "Fy"; }
        public static string fy() { return "fy"; }
        public static string FZ() { return "FZ"; }
        public static string Fz() { return "Fz"; }
        public static string gA() { return "gA"; }
        public static string ga() { return "ga"; }
        public static string gB() { return "gB"; }
        public static string gb() { return "gb"; }
        public static string gC() { return "gC"; }
        public static string gc() { return "gc"; }
        public static string gD() { return "gD"; }
        public static string gd() { return "gd"; }
        public static string Ge() { return "Ge"; }
        // A file name appended to the macro folder
        public static string gE() { return Sep + "gE"; }
        public static string ge() { return "ge"; }
        // The macro editor tells the header line by StartsWith(gn()); six characters, or the player stops
        public static string gF() { return gn() + "gF.."; }
        // The macro title line: six characters, cut off with Substring(6)
        public static string gf() { return "gf...."; }
        public static string Gg() { return "Gg"; }
        public static string gG() { return "gG"; }
        public static string gg() { return "gg"; }
        // A file dialog filter
        public static string GH() { return "GH|*.GH"; }
        public static string Gh() { return "Gh"; }
        public static string gH() { return "gH"; }
        public static string gh() { return "gh"; }
        public static string GI() { return "GI"; }
        public static string Gi() { return "Gi"; }
        public static string gI() { return "gI"; }
        public static string gi() { return "gi"; }
        public static string GJ() { return "GJ"; }
        public static string Gj() { return "Gj"; }
        public static string gJ() { return "gJ"; }
        public static string gj() { return "gj"; }
        public static string GK() { return "GK"; }
        public static string Gk() { return "Gk"; }
        public static string gK() { return "gK"; }
        public static string gk() { return "gk"; }
        public static string GL() { return "GL"; }
        public static string Gl() { return "Gl"; }
        public static string gL() { return "gL"; }
        public static string gl() { return "gl"; }
        public static string GM() { return "GM"; }
        public static string Gm() { return "Gm"; }
        public static string gM() { return "gM"; }
        public static string gm() { return "gm"; }
        public static string GN() { return "GN"; }
        public static string Gn() { return "Gn"; }
        public static string gN() { return "gN"; }
        public static string gn() { return "gn"; }
        public static string GO() { return "GO"; }
        public static string Go() { return "Go"; }
        // The macro editor finds the title line the recorder writes with gf()
        public static string gO() { return gf(); }
        public static string go() { return "go"; }
        public static string GP() { return "GP"; }
        public static string Gp() { return "Gp"; }
        // The macro editor writes each step after the step marker #
        public static string gP() { return "#"; }
        public static string gp() { return "gp"; }
        public static string GQ() { return "GQ"; }
        public static string Gq() { return "Gq"; }
        public static string gQ() { return "gQ"; }
        public static string gq() { return "gq"; }
        public static string GR() { return "GR"; }
        public static string Gr() { return "Gr"; }
        public static string gR() { return "gR"; }
        public static string gr() { return "gr"; }
        public static string GS() { return "GS"; }
        public static string Gs() { return "Gs"; }
        public static string gS() { return "gS"; }
        public static string gs() { return "gs"; }
        public static string GT() { return "GT"; }
        public static string Gt() { return "Gt"; }
        public static string gT() { return "gT"; }
        public static string gt() { return "gt"; }
        public static string GU() { return "GU"; }
        public static string Gu() { return "Gu"; }
        public static string gU() { return "gU"; }
        public static string gu() { return "gu"; }
        public static string GV() { return "GV"; }
        public static string Gv() { return "Gv"; }
        public static string gV() { return "gV"; }
        public static string gv() { return "gv"; }
        public static string GW() { return "GW"; }
        // An argument is formatted in
        public static string Gw() { return "Gw {0}"; }
        public static string gW() { return "gW"; }
        public static string gw() { return "gw"; }
        // The CRLF record separator of an IND$FILE upload, and the log's line end
        public static string GX() { return "\r\n"; }
        public static string Gx() { return "Gx"; }
        public static string gX() { return "gX"; }
        public static string gx() { return "gx"; }
        // An argument is formatted in
        public static string GY() { return "GY {0}"; }
        // An argument is formatted in
        public static string Gy() { return "Gy {0}"; }
        public static string gY() { return "gY"; }
        public static string gy() { return "gy"; }
        public static string GZ() { return "GZ"; }
        public static string Gz() { return "Gz"; }
        public static string gZ() { return "gZ"; }
        public static string gz() { return "gz"; }
        public static string HA() { return "HA"; }
        public static string Ha() { return "Ha"; }
        public static string hA() { return "hA"; }
        public static string ha() { return "ha"; }
        public static string HB() { return "HB"; }
        public static string Hb() { return "Hb"; }
        public static string hB() { return "hB"; }
        public static string hb() { return "hb"; }
        public static string HC() { return "HC"; }
        public static string Hc() { return "Hc"; }
        public static string hC() { return "hC"; }
        public static string hc() { return "hc"; }
        public static string HD() { return "HD"; }
        public static string Hd() { return "Hd"; }
        public static string hD() { return "hD"; }
        public static string hd() { return "hd"; }
        public static string HE() { return "HE"; }
        public static string He() { return "He"; }
        public static string hE() { return "hE"; }
        public static string he() { return "he"; }
        public static string HF() { return "HF"; }
        public static string Hf() { return "Hf"; }
        public static string hF() { return "hF"; }
        public static string hf() { return "hf"; }
        public static string HG() { return "HG"; }
        public static string Hg() { return "Hg"; }
        public static string hG() { return "hG"; }
        public static string hg() { return "hg"; }
        public static string HH() { return "HH"; }
        public static string Hh() { return "Hh"; }
        public static string hH() { return "hH"; }
        public static string hh() { return "hh"; }
        public static string HI() { return "HI"; }
        public static string Hi() { return "Hi"; }
        public static string hI() { return "hI"; }
        public static string hi() { return "hi"; }
        public static string HJ() { return "HJ"; }
        public static string Hj() { return "Hj"; }
        public static string hJ() { return "hJ"; }
        public static string hj() { return "hj"; }
        public static string HK() { return "HK"; }
        public static string Hk() { return "Hk"; }
        public static string hK() { return "hK"; }
        public static string hk() { return "hk"; }
        public static string HL() { return "HL"; }
        public static string Hl() { return "Hl"; }
        public static string hL() { return "hL"; }
        public static string hl() { return "hl"; }
        public static string HM() { return "HM"; }
        public static string Hm() { return "Hm"; }
        public static string HN() { return "HN"; }
        public static string Hn() { return "Hn"; }
        public static string HO() { return "HO"; }
        public static string Ho() { return "Ho"; }
        public static string HP() { return "HP"; }
        public static string Hp() { return "Hp"; }
        public static string HQ() { return "HQ"; }
        public static string Hq() { return "Hq"; }
        public static string HR() { return "HR"; }
        public static string Hr() { return "Hr"; }
        public static string HS() { return "HS"; }
        public static string Hs() { return "Hs"; }
        public static string HT() { return "HT"; }
        public static string Ht() { return "Ht"; }
        public static string HU() { return "HU"; }
        public static string Hu() { return "Hu"; }
        public static string HV() { return "HV"; }
        public static string Hv() { return "Hv"; }
        public static string HW() { return "HW"; }
        public static string Hw() { return "Hw"; }
        public static string HX() { return "HX"; }
        public static string Hx() { return "Hx"; }
        public static string HY() { return "HY"; }
        public static string Hy() { return "Hy"; }
        public static string HZ() { return "HZ"; }
        public static string Hz() { return "Hz"; }
        // ExecuteCommand compares it with the command EP produces
        public static string InsertCommand() { return EP(); }
        // The font check measures one reference glyph
        public static string Kx() { return "K"; }
        public static string LaunchFailedPrefix() { return "LaunchFailedPrefix"; }
        // The other folder ending indfile_add_to_file accepts
        public static string Lg() { return System.IO.Path.AltDirectorySeparatorChar.ToString(); }
        public static string LicenseCompanyValue() { return "LicenseCompanyValue"; }
        public static string LicenseKeyValue() { return "LicenseKeyValue"; }
        public static string LicenseRegistryPath() { return "LicenseRegistryPath"; }
        public static string lK() { return "lK"; }
        public static string lk() { return "lk"; }
        public static string lL() { return "lL"; }
        public static string ll() { return "ll"; }
        public static string lM() { return "lM"; }
        public static string lm() { return "lm"; }
        public static string lN() { return "lN"; }
        public static string ln() { return "ln"; }
        public static string lO() { return "lO"; }
        public static string lo() { return "lo"; }
        public static string lP() { return "lP"; }
        public static string lp() { return "lp"; }
        public static string lQ() { return "lQ"; }
        public static string lq() { return "lq"; }
        public static string lR() { return "lR"; }
        public static string lr() { return "lr"; }
        public static string lS() { return "lS"; }
        public static string ls() { return "ls"; }
        public static string lT() { return "lT"; }
        public static string lt() { return "lt"; }
        public static string lU() { return "lU"; }
        public static string lu() { return "lu"; }
        public static string lV() { return "lV"; }
        public static string lv() { return "lv"; }
        public static string lW() { return "lW"; }
        // Names a file: distinct ignoring case
        public static string lw() { return Distinct("lw"); }
        // Names a file: distinct ignoring case
        public static string lX() { return Distinct("lX"); }
        // Names a file: distinct ignoring case
        public static string lx() { return Distinct("lx"); }
        // Names a file: distinct ignoring case
        public static string lY() { return Distinct("lY"); }
        // Names a file: distinct ignoring case
        public static string ly() { return Distinct("ly"); }
        // Names a file: distinct ignoring case
        public static string lZ() { return Distinct("lZ"); }
        public static string lz() { return "lz"; }
        // The font check measures MA() and Ma() for the same width: the same length and glyph ends
        public static string MA() { return "MAM"; }
        // The font check measures MA() and Ma() for the same width: the same length and glyph ends
        public static string Ma() { return "MaM"; }
        // The culture the margins are parsed in: the invariant one
        public static string MB() { return ""; }
        // ExecuteCommand compares it with the command EW produces
        public static string NewlineCommand() { return EW(); }
        public static string Ob() { return "Ob"; }
        public static string OJ() { return "OJ"; }
        public static string OL() { return "OL"; }
        // The line end of an IND$FILE upload without CRLF
        public static string Ol() { return "\n"; }
        // Names a file: distinct ignoring case
        public static string OM() { return Distinct("OM"); }
        // Names a file: distinct ignoring case
        public static string Om() { return Distinct("Om"); }
        public static string ON() { return "ON"; }
        // The macro player and editor: six characters starting with #
        public static string On() { return "#On..."; }
        // The macro player and editor: six characters starting with #
        public static string OO() { return "#OO..."; }
        public static string PaKeyPrefix() { return "PaKeyPrefix"; }
        public static string PfKeyPrefix() { return "PfKeyPrefix"; }
        // ExecuteCommand compares it with the command EV produces
        public static string ResetCommand() { return EV(); }
        public static string ShiftPressedText() { return "ShiftPressedText"; }
        public static string ShiftReleasedText() { return "ShiftReleasedText"; }
        public static string tf() { return "tf"; }
        public static string tG() { return "tG"; }
        public static string tg() { return "tg"; }
        public static string tH() { return "tH"; }
        public static string th() { return "th"; }
        public static string tI() { return "tI"; }
        public static string ti() { return "ti"; }
        public static string tJ() { return "tJ"; }
        public static string tj() { return "tj"; }
        public static string tK() { return "tK"; }
        public static string tk() { return "tk"; }
        public static string tL() { return "tL"; }
        public static string tl() { return "tl"; }
        public static string tM() { return "tM"; }
        public static string tm() { return "tm"; }
        public static string tN() { return "tN"; }
        public static string tn() { return "tn"; }
        public static string tO() { return "tO"; }
        public static string to() { return "to"; }
        public static string tP() { return "tP"; }
        public static string tp() { return "tp"; }
        public static string tQ() { return "tQ"; }
        public static string tq() { return "tq"; }
        public static string tR() { return "tR"; }
        public static string tr() { return "tr"; }
        public static string tS() { return "tS"; }
        public static string ts() { return "ts"; }
        public static string tT() { return "tT"; }
        public static string tt() { return "tt"; }
        public static string tU() { return "tU"; }
        public static string tu() { return "tu"; }
        public static string tV() { return "tV"; }
        public static string tv() { return "tv"; }
        // An argument is formatted in
        public static string tW() { return "tW {0}"; }
        public static string tw() { return "tw"; }
        public static string tX() { return "tX"; }
        public static string tx() { return "tx"; }
        public static string tY() { return "tY"; }
        public static string ty() { return "ty"; }
        public static string tZ() { return "tZ"; }
        public static string tz() { return "tz"; }
        public static string UA() { return "UA"; }
        public static string Ua() { return "Ua"; }
        public static string UrlPrefix() { return "UrlPrefix"; }
        public static string UrlSchemePrefix() { return "UrlSchemePrefix"; }
        // A seed or blank value: strings are built on it and "no value" is told by its length
        public static string W() { return ""; }
        public static string WwwPrefix() { return "WwwPrefix"; }
        public static string X() { return "X"; }
        // Status_xwait_Click compares the status text UpdateStatusBar sets from gb()
        public static string XWaitStatusText() { return gb(); }
    }
}
