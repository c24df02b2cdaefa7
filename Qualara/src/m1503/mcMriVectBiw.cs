/*
 * Turns single trace lines into display objects for three families: host/stack command lines,
 * vector words, and block information words. Each family has a static MakeObj that checks fixed
 * character positions of the line. It then builds a sealed subclass, returns null for a line it
 * does not claim, or, for block information words, wraps the line in UnknownCode. Constructors
 * parse fixed hex columns into uint fields once; properties slice bit fields out of those words on
 * each read, and GetMessageString assembles them into text. Two of the classes here also push
 * decoded fields to a status handler through Update.
 */
namespace Qualara.m1503 {
    
    
    /// <summary>
    /// Formats one host/stack command line as readable text; only ReceiveMessage has its fields
    /// decoded.
    /// </summary>
    public sealed class mcMRI : MachineCode {
        
        /// <summary>
        /// The opcode constants mirror the switch in MakeObj: 32 to 39 are the commands labelled
        /// "(to stack)" and 128 to 139 those labelled "(to host)". The switch tests literal
        /// numbers, not these names, so editing a constant changes nothing at run time. FactReport,
        /// 139, has a constant but no case, so a line carrying opcode 8B prints through the default
        /// branch as unknown.
        /// </summary>
        private const uint MRI_OpCode_TxMsg = 32;
        
        private const uint MRI_OpCode_TxPerRsp = 33;
        
        private const uint MRI_OpCode_TxGrpRsp = 34;
        
        private const uint MRI_OpCode_ReqReport = 35;
        
        private const uint MRI_OpCode_Init = 36;
        
        private const uint MRI_OpCode_WriteData = 37;
        
        private const uint MRI_OpCode_ReadData = 38;
        
        private const uint MRI_OpCode_FactCommand = 39;
        
        private const uint MRI_OpCode_Version = 128;
        
        private const uint MRI_OpCode_TxMsgReport = 129;
        
        private const uint MRI_OpCode_RWComplete = 130;
        
        private const uint MRI_OpCode_ReceiveMessage = 131;
        
        private const uint MRI_OpCode_FwdMsnWheel = 132;
        
        private const uint MRI_OpCode_RadioStatus = 133;
        
        private const uint MRI_OpCode_RadioConfig = 134;
        
        private const uint MRI_OpCode_RadioEquipment = 135;
        
        private const uint MRI_OpCode_CoarseTime = 136;
        
        private const uint MRI_OpCode_PreciseTime = 137;
        
        private const uint MRI_OpCode_SaveNvData = 138;
        
        private const uint MRI_OpCode_FactReport = 139;
        
        /// <summary>
        /// Filled once by the private constructor from the builder, so each call to
        /// GetMessageString returns the same string without formatting again.
        /// </summary>
        private string m_Text;
        
        /// <summary>
        /// Position in this array is the vector number itself, so the order must not change: a
        /// vector byte of 05 prints "alpha" and 00 prints "misccmd". The array is static and shared
        /// by every instance.
        /// </summary>
        private static string[] m_VectorName = new string[] {
                "misccmd",
                "miscdata",
                "shortNumeric",
                "specialNumeric",
                "numeric",
                "alpha",
                "binary",
                "secure"};
        
        /// <summary>
        /// Only characters 2 and 3, plus 4 to 19 for ReceiveMessage, are read; characters 0 and 1
        /// are ignored. Every path either returns a new mcMRI or throws, so callers get no null
        /// from here, and non-hex digits make Convert throw FormatException.
        /// </summary>
        public static MachineCode MakeObj(string s) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            // The prefix ends in a space and every case text starts with one, so the output holds
            // two spaces after "mri"; for example opcode 80 gives "mri  (to host) Version ()".
            sb.Append("mri ");
            // Characters 2..3 carry the opcode as two hex digits, e.g. "83" gives 131; lines
            // shorter than 4 characters throw.
            uint OpCode = System.Convert.ToUInt32(s.Substring(2, 2), 16);
            // Trace of the whole method: characters 2 and 3 equal to "24" give opcode 36, which
            // appends " (to stack) Init (" and then the closing parenthesis, yielding "mri  (to
            // stack) Init ()". Only case 131 appends anything between the parentheses.
            switch (OpCode) {
                case 32:
                    sb.Append(" (to stack) TxMsg (");
                    break;
                case 33:
                    sb.Append(" (to stack) TxPerRsp (");
                    break;
                case 34:
                    sb.Append(" (to stack) TxGrpRsp (");
                    break;
                case 35:
                    sb.Append(" (to stack) TxReqReport (");
                    break;
                case 36:
                    sb.Append(" (to stack) Init (");
                    break;
                case 37:
                    sb.Append(" (to stack) WriteData (");
                    break;
                case 38:
                    sb.Append(" (to stack) ReadData (");
                    break;
                case 39:
                    sb.Append(" (to stack) FactCommand (");
                    break;
                case 128:
                    sb.Append(" (to host) Version (");
                    break;
                case 129:
                    sb.Append(" (to host) TxMsgReport (");
                    break;
                case 130:
                    sb.Append(" (to host) RWComplete (");
                    break;
                case 131:
                    sb.Append(" (to host) ReceiveMessage (");
                    // The ReceiveMessage payload is fixed-width hex: 8 digits address, 2 msn, 2
                    // vector, 4 size, so the line must hold at least 20 characters or Substring
                    // throws.
                    uint addr = System.Convert.ToUInt32(s.Substring(4, 8), 16);
                    // Each field is cut from a fixed column and parsed as hex with no separators
                    // between them, so msn and vector range 0 to 255 and size 0 to 65535.
                    uint msn = System.Convert.ToUInt32(s.Substring(12, 2), 16);
                    uint vector = System.Convert.ToUInt32(s.Substring(14, 2), 16);
                    uint size = System.Convert.ToUInt32(s.Substring(16, 4), 16);
                    // The parsed numbers are appended in decimal although they were read as hex;
                    // for instance address digits 0000001F print as addr:31 and size digits 0100
                    // as size:256.
                    sb.Append("addr:");
                    sb.Append(addr);
                    sb.Append(" msn:");
                    sb.Append(msn);
                    sb.Append(" vect:");
                    // The vector byte indexes an 8-entry table; any value of 8 or more throws
                    // IndexOutOfRangeException.
                    sb.Append(m_VectorName[vector]);
                    sb.Append(" size:");
                    // Worked example: with characters 4 to 19 equal to 0000001F, 02, 05 and 0100
                    // run together, the finished text is "mri  (to host) ReceiveMessage (addr:31
                    // msn:2 vect:alpha size:256)".
                    sb.Append(size);
                    break;
                case 132:
                    sb.Append(" (to host) FwdMsnWheel (");
                    break;
                case 133:
                    sb.Append(" (to host) RadioStatus (");
                    break;
                case 134:
                    sb.Append(" (to host) RadioConfig (");
                    break;
                case 135:
                    sb.Append(" (to host) RadioEquipment (");
                    break;
                case 136:
                    sb.Append(" (to host) CoarseTime (");
                    break;
                case 137:
                    sb.Append(" (to host) PreciseTime (");
                    break;
                case 138:
                    sb.Append(" (to host) SaveNvData (");
                    break;
                // Reached by 139 and by every opcode outside 32 to 39 and 128 to 138, such as 00
                // or FF; the output is then "mri  unknown ()".
                default:
                    sb.Append(" unknown (");
                    break;
            }
            // Every branch opens a parenthesis, so one closing one fits all cases, including
            // ReceiveMessage, whose fields sit inside it.
            sb.Append(')');
            // The builder goes to the private constructor, which turns it into the stored string;
            // the builder itself is not kept.
            return new mcMRI(sb);
        }
        
        /// <summary>
        /// Holds the finished text; the object is built only through MakeObj.
        /// </summary>
        private mcMRI(System.Text.StringBuilder sb) {
            // ToString takes a snapshot, so the text is fixed from here on.
            this.m_Text = sb.ToString();
        }
        
        /// <summary>
        /// Returns the string built at construction, so repeated calls cost nothing extra.
        /// </summary>
        public override string GetMessageString() {
            return this.m_Text;
        }
    }
    
    /// <summary>
    /// Vector word lines marked "SVX"; shown with their BCH result and marked IGNORED.
    /// </summary>
    public sealed class mcVectBad : MachineCode {
        
        /// <summary>
        /// Raw 32-bit word from characters 7 to 14; GetMessageString prints it whole in hex and
        /// tests bit 21 of it for the pass/fail text.
        /// </summary>
        private uint m_Value;
        
        /// <summary>
        /// Index from two hex digits, so 0 to 255; it is printed as two lowercase hex digits.
        /// </summary>
        private uint m_Index;
        
        /// <summary>
        /// Characters 3 and 6 are never checked, so any separator there is accepted. A line that
        /// starts with "SVX" but has fewer than 15 characters returns null rather than throwing,
        /// because the length test runs before the constructor cuts its columns.
        /// </summary>
        public static mcVectBad MakeObj(string s) {
            // The characters are read before the length test, so a line shorter than 3 characters
            // throws IndexOutOfRangeException, not null.
            if (((((s[0] == 'S') 
                        && (s[1] == 'V')) 
                        && (s[2] == 'X')) 
                        && (15 <= s.Length))) {
                return new mcVectBad(s);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Reached only through MakeObj, after the prefix and length checks have passed.
        /// </summary>
        private mcVectBad(string s) {
            // Index is two hex digits at characters 4..5 and the value eight at 7..14, so at least
            // 15 characters are needed, matching the check above.
            this.m_Value = System.Convert.ToUInt32(s.Substring(7, 8), 16);
            // ToUInt16 suffices because two hex digits never exceed 255; the result widens to uint
            // on assignment.
            this.m_Index = System.Convert.ToUInt16(s.Substring(4, 2), 16);
        }
        
        /// <summary>
        /// Worked example: index 0x0A and value 0x00200001 produce "STK VEC ? 0a 00200001(bch:FAIL
        /// IGNORED)", since 0x00200001 AND 0x200000 is non-zero. No space precedes "(bch:".
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            sb.Append("STK VEC ? ");
            sb.Append(this.m_Index.ToString("x2"));
            sb.Append(" ");
            sb.Append(this.m_Value.ToString("x8"));
            sb.Append("(bch:");
            // Bit 21 of the raw value is shown as the BCH check result: set means FAIL.
            if (((this.m_Value & 0x200000) != 0)) {
                sb.Append("FAIL");
            }
            else {
                sb.Append("pass");
            }
            sb.Append(" IGNORED)");
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// Base for type-1 vector words: the kind letter picks binary, secure or alpha, and the low 8
    /// bits are shown as the sum.
    /// </summary>
    public abstract class mcVect1 : mcVectWord {
        
        /// <summary>
        /// The whole word from characters 5 to 12; every field property re-slices it through bf on
        /// each read, so no field value is cached.
        /// </summary>
        private uint m_Value1;
        
        /// <summary>
        /// Characters 0 and 1 are not examined, and a type digit other than '1' returns null. For
        /// example a line with "1B" at positions 2 and 3 and at least 13 characters builds
        /// mcVectBin1.
        /// </summary>
        public static mcVect1 MakeObj(string s) {
            // s[2] and s[3] are read, so the line needs at least 4 characters; the 13-character
            // test covers the 8 hex digits at 5..12.
            if (((s[2] == '1') 
                        && (13 <= s.Length))) {
                // Switching on a char compares exact code units, so a lowercase 'b', 's' or 'a'
                // falls to the default and returns null.
                switch (s[3]) {
                    case 'B':
                        return new mcVectBin1(s);
                    case 'S':
                        return new mcVectSec1(s);
                    case 'A':
                        return new mcVectAlp1(s);
                    default:
                        return null;
                }
            }
            else {
                return null;
            }
        }
        
        protected mcVect1(string s, VectType vt) : 
                base(vt) {
            // The word is read from characters 5..12; character 4 is skipped.
            this.m_Value1 = System.Convert.ToUInt32(s.Substring(5, 8), 16);
        }
        
        protected uint bf(int Width, int Offset) {
            // Masks Width bits starting at Offset; e.g. Width 4, Offset 8 on 0x00000A00 gives 0xA.
            // Width must stay below 32, since a C# shift of a uint uses only the low 5 bits of the
            // count, so a width of 32 would give a mask of 0.
            return (~(uint.MaxValue << Width)) & (this.m_Value1 >> Offset);
        }
        
        /// <summary>
        /// The low byte of the word; for 0x0012A345 it is 0x45, which StartMessageString prints as
        /// "45".
        /// </summary>
        public uint f_sum {
            get {
                return this.bf(8, 0);
            }
        }
        
        /// <summary>
        /// Leaves the parenthesis after "sum:" open; subclasses append their own fields and the
        /// closing ')' themselves. Sum is the only field here shown in hex, as two lowercase
        /// digits.
        /// </summary>
        protected System.Text.StringBuilder StartMessageString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            sb.Append("STK VEC 1 ");
            sb.Append(this.VectTypeString());
            sb.Append(" (sum:");
            sb.Append(this.f_sum.ToString("x2"));
            return sb;
        }
    }
    
    /// <summary>
    /// Shared field layout of type-1 words for the binary, secure and alpha kinds: V at bits 8..11,
    /// msn at 12..18, RR at 19, FT at 20.
    /// </summary>
    public abstract class mcVectAlpBinSec1 : mcVect1 {
        
        /// <summary>
        /// Adds no state; it only names the bit fields shared by the three kinds and prints them.
        /// </summary>
        protected mcVectAlpBinSec1(string s, VectType vt) : 
                base(s, vt) {
        }
        
        /// <summary>
        /// Worked example on word 0x0012A345: V is (0x0012A345 &gt;&gt; 8) &amp; 0xF = 3, msn is
        /// (&gt;&gt; 12) &amp; 0x7F = 0x2A = 42, RR is bit 19 = 0 and FT is bit 20 = 1.
        /// </summary>
        public uint f_V {
            get {
                return this.bf(4, 8);
            }
        }
        
        /// <summary>
        /// Seven bits wide, so msn ranges 0 to 127.
        /// </summary>
        public uint f_msn {
            get {
                return this.bf(7, 12);
            }
        }
        
        public uint f_RR {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_FT {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// Prints the fields in decimal after the hex sum; the word above yields "(sum:45 V:3
        /// msn:42 RR:0 FT:1)" after "STK VEC 1 " and the kind text from VectTypeString.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.StartMessageString();
            sb.Append(" V:");
            sb.Append(this.f_V);
            sb.Append(" msn:");
            sb.Append(this.f_msn);
            sb.Append(" RR:");
            sb.Append(this.f_RR);
            sb.Append(" FT:");
            sb.Append(this.f_FT);
            sb.Append(')');
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// The binary, secure and alpha classes differ only in the VectType they pass up;
    /// mcVect1.MakeObj picks among them by the letter 'B', 'S' or 'A'.
    /// </summary>
    public sealed class mcVectBin1 : mcVectAlpBinSec1 {
        
        public mcVectBin1(string s) : 
                base(s, VectType.vtBIN) {
        }
    }
    
    public sealed class mcVectSec1 : mcVectAlpBinSec1 {
        
        public mcVectSec1(string s) : 
                base(s, VectType.vtSECURE) {
        }
    }
    
    public sealed class mcVectAlp1 : mcVectAlpBinSec1 {
        
        public mcVectAlp1(string s) : 
                base(s, VectType.vtALPHA) {
        }
    }
    
    /// <summary>
    /// Base for type-4 vector words; decodes MR, rs, rf and rc from one 32-bit hex word.
    /// </summary>
    public abstract class mcVect4 : mcVectWord {
        
        /// <summary>
        /// Whole word from characters 5 to 12, sliced only by this class's own private bf.
        /// </summary>
        private uint m_Value4;
        
        /// <summary>
        /// Tests the letters in the order B, A, S, but the letter-to-kind mapping matches type 1.
        /// Any other digit at position 2 or other letter at position 3 returns null.
        /// </summary>
        public static mcVect4 MakeObj(string s) {
            // Same layout as the type-1 vector word: type digit at index 2, kind letter at 3, 8
            // hex digits from 5.
            if (((s[2] == '4') 
                        && (13 <= s.Length))) {
                switch (s[3]) {
                    case 'B':
                        return new mcVectBin4(s);
                    case 'A':
                        return new mcVectAlp4(s);
                    case 'S':
                        return new mcVectSec4(s);
                    default:
                        return null;
                }
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Public here, while the mcVect1 and mcVect23 constructors are protected; the columns read
        /// are the same as for type 1.
        /// </summary>
        public mcVect4(string s, VectType vt) : 
                base(vt) {
            // Character 4 is skipped, as in type 1, so the word occupies characters 5 to 12.
            this.m_Value4 = System.Convert.ToUInt32(s.Substring(5, 8), 16);
        }
        
        /// <summary>
        /// Same mask formula as mcVect1.bf but private and bound to m_Value4, so the two families
        /// slice their own words independently. For example Width 3, Offset 18 on 0x00040811 gives
        /// 1.
        /// </summary>
        private uint bf(int Width, int Offset) {
            return (~(uint.MaxValue << Width)) & (this.m_Value4 >> Offset);
        }
        
        /// <summary>
        /// Bit 0 alone, so MR prints only 0 or 1.
        /// </summary>
        public uint f_MR {
            get {
                return this.bf(1, 0);
            }
        }
        
        /// <summary>
        /// Bits 1 to 3 are decoded but GetMessageString does not print them.
        /// </summary>
        public uint f_rsrv {
            get {
                return this.bf(3, 1);
            }
        }
        
        public uint f_rs {
            get {
                // rs covers bits 4..10, rf bits 11..17 and rc bits 18..20.
                return this.bf(7, 4);
            }
        }
        
        public uint f_rf {
            get {
                return this.bf(7, 11);
            }
        }
        
        /// <summary>
        /// Three bits wide, so rc ranges 0 to 7.
        /// </summary>
        public uint f_rc {
            get {
                return this.bf(3, 18);
            }
        }
        
        /// <summary>
        /// Worked example: word 0x00040811 has MR 1, rs (&gt;&gt; 4) &amp; 0x7F = 1, rf (&gt;&gt;
        /// 11) &amp; 0x7F = 1 and rc (&gt;&gt; 18) &amp; 7 = 1, printing "(MR:1 rs:1 rf:1 Rc:1)".
        /// The label uses a capital R although the property is f_rc.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            sb.Append("STK VEC 4 ");
            sb.Append(this.VectTypeString());
            sb.Append(" (MR:");
            sb.Append(this.f_MR);
            sb.Append(" rs:");
            sb.Append(this.f_rs);
            sb.Append(" rf:");
            sb.Append(this.f_rf);
            sb.Append(" Rc:");
            sb.Append(this.f_rc);
            sb.Append(')');
            return sb.ToString();
        }
    }
    
    public sealed class mcVectBin4 : mcVect4 {
        
        public mcVectBin4(string s) : 
                base(s, VectType.vtBIN) {
        }
    }
    
    public sealed class mcVectSec4 : mcVect4 {
        
        public mcVectSec4(string s) : 
                base(s, VectType.vtSECURE) {
        }
    }
    
    public sealed class mcVectAlp4 : mcVect4 {
        
        public mcVectAlp4(string s) : 
                base(s, VectType.vtALPHA) {
        }
    }
    
    /// <summary>
    /// Base for type-2/3 vector words, which carry two hex words on one line; fields ending in 2
    /// come from the first, fields ending in 3 from the second.
    /// </summary>
    public abstract class mcVect23 : mcVectWord {
        
        /// <summary>
        /// First word, characters 5 to 12; m, HI, fn, RD, r and P are sliced from it.
        /// </summary>
        private uint m_Value2;
        
        /// <summary>
        /// Second word, characters 14 to 21; Z, PF/MC, fw, ff and fc are sliced from it.
        /// </summary>
        private uint m_Value3;
        
        /// <summary>
        /// Digit '2' at position 2 selects the type-2/3 pair; characters 0 and 1 are not read, and
        /// the letter at position 3 must be upper case B, S or A, or null is returned.
        /// </summary>
        public static mcVect23 MakeObj(string s) {
            // No length check is made here; the constructor needs at least 22 characters for both
            // words, and shorter lines throw ArgumentOutOfRangeException.
            if ((s[2] != '2')) {
                return null;
            }
            if ((s[3] == 'B')) {
                return new mcVectBin23(s);
            }
            if ((s[3] == 'S')) {
                return new mcVectSec23(s);
            }
            if ((s[3] == 'A')) {
                return new mcVectAlp23(s);
            }
            return null;
        }
        
        protected mcVect23(string s, VectType vt) : 
                base(vt) {
            // Both words are read here, so a line of 13 to 21 characters passes MakeObj's digit
            // and letter tests and then fails during construction.
            this.m_Value2 = System.Convert.ToUInt32(s.Substring(5, 8), 16);
            // The second word starts at character 14, one past the end of the first, which ends at
            // 12.
            this.m_Value3 = System.Convert.ToUInt32(s.Substring(14, 8), 16);
        }
        
        /// <summary>
        /// bf2 and bf3 share the mask formula of mcVect1.bf, each bound to one of the two words;
        /// Width must stay below 32 for the same shift reason.
        /// </summary>
        private uint bf2(int Width, int Offset) {
            return (~(uint.MaxValue << Width)) & (this.m_Value2 >> Offset);
        }
        
        private uint bf3(int Width, int Offset) {
            return (~(uint.MaxValue << Width)) & (this.m_Value3 >> Offset);
        }
        
        /// <summary>
        /// First-word fields sit back to back from bit 0: m 0..2, HI 3, fn 4..12, RD 13, r 14, P
        /// 15..20; bits 21 and above are not read.
        /// </summary>
        public uint f_m {
            get {
                return this.bf2(3, 0);
            }
        }
        
        public uint f_HI {
            get {
                return this.bf2(1, 3);
            }
        }
        
        /// <summary>
        /// Nine bits wide, so fn ranges 0 to 511.
        /// </summary>
        public uint f_fn {
            get {
                return this.bf2(9, 4);
            }
        }
        
        public uint f_RD {
            get {
                return this.bf2(1, 13);
            }
        }
        
        public uint f_r {
            get {
                return this.bf2(1, 14);
            }
        }
        
        /// <summary>
        /// Six bits wide, so P ranges 0 to 63.
        /// </summary>
        public uint f_P {
            get {
                return this.bf2(6, 15);
            }
        }
        
        /// <summary>
        /// Second-word fields: Z bit 0, PF/MC bit 1, fw 2..10, ff 11..17, fc 18..20.
        /// </summary>
        public uint f_Z {
            get {
                return this.bf3(1, 0);
            }
        }
        
        public uint f_PF {
            get {
                return this.bf3(1, 1);
            }
        }
        
        /// <summary>
        /// Reads the same bit as f_PF; which name is printed depends on whether the vector is
        /// alpha.
        /// </summary>
        public uint f_MC {
            get {
                return this.bf3(1, 1);
            }
        }
        
        /// <summary>
        /// Nine bits wide like fn in the first word, so fw ranges 0 to 511.
        /// </summary>
        public uint f_fw {
            get {
                return this.bf3(9, 2);
            }
        }
        
        public uint f_ff {
            get {
                return this.bf3(7, 11);
            }
        }
        
        public uint f_fc {
            get {
                return this.bf3(3, 18);
            }
        }
        
        /// <summary>
        /// Worked example: a first word of 0x00000019 gives m 1, HI 1 and fn 1, so after "STK VEC
        /// 23 " and the kind the text continues " (m:1 HI:1 fn:1". Every field prints in decimal.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            sb.Append("STK VEC 23 ");
            sb.Append(this.VectTypeString());
            sb.Append(" (m:");
            sb.Append(this.f_m);
            sb.Append(" HI:");
            sb.Append(this.f_HI);
            sb.Append(" fn:");
            sb.Append(this.f_fn);
            // RD is printed only for non-alpha vectors.
            if ((this.m_vt != VectType.vtALPHA)) {
                sb.Append(" RD:");
                sb.Append(this.f_RD);
            }
            sb.Append(" r:");
            sb.Append(this.f_r);
            sb.Append(" P:");
            sb.Append(this.f_P);
            sb.Append(" Z:");
            sb.Append(this.f_Z);
            // Bit 1 of the second word prints as PF for binary and secure and as MC for alpha, so
            // each line carries exactly one of the two labels.
            if ((this.m_vt != VectType.vtALPHA)) {
                // No colon follows "PF", unlike the other labels, so the output reads e.g. "PF1".
                sb.Append(" PF");
                sb.Append(this.f_PF);
            }
            else {
                sb.Append(" MC:");
                sb.Append(this.f_MC);
            }
            sb.Append(" fw:");
            sb.Append(this.f_fw);
            sb.Append(" ff:");
            sb.Append(this.f_ff);
            sb.Append(" fc:");
            sb.Append(this.f_fc);
            sb.Append(')');
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// Like the type-1 and type-4 kinds, these add nothing but the VectType chosen by
    /// mcVect23.MakeObj.
    /// </summary>
    public sealed class mcVectBin23 : mcVect23 {
        
        public mcVectBin23(string s) : 
                base(s, VectType.vtBIN) {
        }
    }
    
    public sealed class mcVectSec23 : mcVect23 {
        
        public mcVectSec23(string s) : 
                base(s, VectType.vtSECURE) {
        }
    }
    
    public sealed class mcVectAlp23 : mcVect23 {
        
        public mcVectAlp23(string s) : 
                base(s, VectType.vtALPHA) {
        }
    }
    
    /// <summary>
    /// Builds a block information word from a trace line and picks the class by its frame field.
    /// </summary>
    public abstract class mcBiw : mcCodeword {
        
        /// <summary>
        /// Reads character 1 to pick the family and the text from character 3 on as the word;
        /// characters 0 and 2 are never checked. A line shorter than 2 characters throws at s[1],
        /// and one of exactly 3 characters leaves an empty hex string, on which Convert throws.
        /// Every other path returns an object, never null.
        /// </summary>
        public static MachineCode MakeObj(string s) {
            uint Value;
            uint First;
            // The second character picks the word: '1' is a later block information word, '0' the
            // first one; anything else is kept as UnknownCode.
            if ((s[1] == '1')) {
                // The word's hex starts at character 3 and runs to the end of the line;
                // Convert.ToUInt32 throws on non-hex text or on more than 8 hex digits.
                Value = System.Convert.ToUInt32(s.Substring(3), 16);
                // The low 5 bits pick the word type; values 14 and 20..30 fall to the default
                // branch, where a wider mask is tried.
                uint woFrame = (Value & 31);
                // Worked example: word 0x1234A7 has low five bits 0x07, so it becomes
                // mcBiwBaseFrame1. Each case number equals the fVal constant of the class it
                // builds.
                switch (woFrame) {
                    case 0:
                        return new mcBiwZoneID(Value);
                    case 1:
                        return new mcBiwSubzoneID(Value);
                    case 2:
                        return new mcBiwSPID(Value);
                    case 3:
                        return new mcBiwRegMan(Value);
                    case 4:
                        return new mcBiwSCIFrame(Value);
                    case 5:
                        return new mcBiwOtherSCIFrame(Value);
                    case 6:
                        return new mcBiwISFrame(Value);
                    case 7:
                        return new mcBiwBaseFrame1(Value);
                    case 8:
                        return new mcBiwBaseFrame2(Value);
                    case 9:
                        return new mcBiwFChInfo(Value);
                    case 10:
                        return new mcBiwRChInfo(Value);
                    case 11:
                        return new mcBiwRChCluster(Value);
                    case 12:
                        return new mcBiwALOHA1(Value);
                    case 13:
                        return new mcBiwALOHA2(Value);
                    case 15:
                        return new mcBiwLocalScan1(Value);
                    case 16:
                        return new mcBiwLocalScan2(Value);
                    case 17:
                        return new mcBiwSSM1(Value);
                    case 18:
                        return new mcBiwSSM2(Value);
                    case 19:
                        return new mcBiwALOHAMsg(Value);
                    case 31:
                        return new mcBiwCRC(Value);
                    default:
                        // biwFrame takes 7 bits, f and fext, so fext 1 turns 28..30 into 60..62
                        // and fext 2 and 3 give 92..94 and 124..126.
                        uint biwFrame = (Value & 127);
                        // The split at 62 only groups the cases: 28..30 and their fext-1 forms
                        // 60..62 go to the first switch, 93, 94, 125 and 126 to the second. Worked
                        // example: 0x3C has low five bits 28, so it misses the outer switch; 0x3C
                        // & 127 is 60, giving mcBiwMaxIbMsgLen, while 0x1C gives 28 and
                        // mcBiwPriority. 92 and 124 have no case.
                        if ((biwFrame <= 62)) {
                            switch (biwFrame) {
                                case 60:
                                    return new mcBiwMaxIbMsgLen(Value);
                                case 28:
                                    return new mcBiwPriority(Value);
                                case 29:
                                    return new mcBiwDMY(Value);
                                case 61:
                                    return new mcBiwHMD(Value);
                                case 30:
                                    return new mcBiwFChBaseFreq(Value);
                                case 62:
                                    return new mcBiwRChBaseFreq(Value);
                            }
                        }
                        else {
                            switch (biwFrame) {
                                case 93:
                                    return new mcBiwTimeZone(Value);
                                case 125:
                                    return new mcBiwFChFreqSpace(Value);
                                case 94:
                                    return new mcBiwVersion(Value);
                                case 126:
                                    return new mcBiwTesting(Value);
                            }
                        }
                        // Any 5-bit value with no class, such as 14, and any 6-bit value with no
                        // case, land here with the raw line kept.
                        return new UnknownCode(s);
                }
            }
            else {
                if ((s[1] == '0')) {
                    // The first word of the block has no frame type field, so no class lookup is
                    // done.
                    First = System.Convert.ToUInt32(s.Substring(3), 16);
                    // Built from the whole parsed value; no frame test is applied to this word.
                    return new mcBiwFirst(First);
                }
                else {
                    // Any second character other than '0' or '1' keeps the raw line.
                    return new UnknownCode(s);
                }
            }
        }
        
        /// <summary>
        /// Subclasses pass only the parsed word, tagged WordType.wtBIW; no field is stored at this
        /// level.
        /// </summary>
        protected mcBiw(uint Value) : 
                base(Value, WordType.wtBIW) {
        }
    }
    
    /// <summary>
    /// Built for lines whose character 1 is '0'; its prefix "BIW (First)" is written directly
    /// instead of coming from SetupString, since this word has no frame field.
    /// </summary>
    public sealed class mcBiwFirst : mcBiw {
        
        public mcBiwFirst(uint Value) : 
                base(Value) {
        }
        
        public uint f_nb {
            get {
                return this.bf(8, 0);
            }
        }
        
        public uint f_na {
            get {
                // na takes 9 bits, 8..16, so it ranges 0..511; nb below it holds 8 bits.
                return this.bf(9, 8);
            }
        }
        
        public uint f_SB {
            get {
                return this.bf(1, 17);
            }
        }
        
        public uint f_co {
            get {
                return this.bf(2, 18);
            }
        }
        
        public uint f_mi {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// Prints all five fields in decimal, in the order nb, na, SB, co, mi.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            sb.Append("BIW (First) (nb:");
            sb.Append(this.f_nb);
            sb.Append(" na:");
            sb.Append(this.f_na);
            sb.Append(" SB:");
            sb.Append(this.f_SB);
            sb.Append(" co:");
            sb.Append(this.f_co);
            sb.Append(" mi:");
            sb.Append(this.f_mi);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// Base for block information words other than the first; the low 5 bits are the frame type and
    /// bits 5..6 its extension.
    /// </summary>
    public abstract class mcBiwOther : mcBiw {
        
        protected mcBiwOther(uint Value) : 
                base(Value) {
        }
        
        /// <summary>
        /// Shown by SetupString as two uppercase hex digits.
        /// </summary>
        public uint f_f {
            get {
                return this.bf(5, 0);
            }
        }
        
        /// <summary>
        /// Printed by SetupString only when the frame is 28, 29 or 30.
        /// </summary>
        public uint f_fext {
            get {
                return this.bf(2, 5);
            }
        }
        
        /// <summary>
        /// Builds the common prefix and leaves the field parenthesis open for the caller. Worked
        /// example: frame 7 gives "BIW (07   ) (", and frame 28 with fext 1 gives "BIW (1C  1) (",
        /// since X2 prints uppercase hex.
        /// </summary>
        protected System.Text.StringBuilder SetupString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            // f_f is only 5 bits, so the extension is shown separately, never merged into the
            // displayed number.
            uint OtherBIW = this.f_f;
            sb.Append("BIW (");
            sb.Append(this.f_f.ToString("X2"));
            // Only frames 28..30 use the extension bits, so only they show them; others get
            // padding so the columns line up.
            if (((((OtherBIW == 28) 
                        || (OtherBIW == 29)) 
                        || (OtherBIW == 30)))) {
                // Two spaces and one digit are three characters, the same width as the three
                // spaces of the else branch, so ") (" lands in the same column either way.
                sb.Append("  ");
                sb.Append(this.f_fext.ToString("X1"));
                sb.Append(") (");
            }
            else {
                sb.Append("   ) (");
            }
            return sb;
        }
    }
    
    public sealed class mcBiwZoneID : mcBiwOther {
        
        /// <summary>
        /// Equals the case label in mcBiw.MakeObj that builds this class; the switch uses literals,
        /// so a change to either must be mirrored by hand. The same holds for each fVal below.
        /// </summary>
        public const byte fVal = 0;
        
        public mcBiwZoneID(uint Value) : 
                base(Value) {
        }
        
        public uint f_z {
            get {
                // z takes 14 bits, 5..18, so it ranges 0..16383.
                return this.bf(14, 5);
            }
        }
        
        public uint f_SH {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_ZT {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// Appends after the SetupString prefix, so a ZoneID line reads "BIW (00   ) (z:" followed
        /// by the decimal fields and ")".
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("z:");
            sb.Append(this.f_z);
            sb.Append(" SH:");
            sb.Append(this.f_SH);
            sb.Append(" ZT:");
            sb.Append(this.f_ZT);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwSubzoneID : mcBiwOther {
        
        public const byte fVal = 1;
        
        public mcBiwSubzoneID(uint Value) : 
                base(Value) {
        }
        
        public uint f_sz {
            get {
                return this.bf(7, 5);
            }
        }
        
        /// <summary>
        /// Decoded but left out of GetMessageString.
        /// </summary>
        public uint f_r1 {
            get {
                return this.bf(1, 12);
            }
        }
        
        public uint f_sd {
            get {
                return this.bf(4, 13);
            }
        }
        
        public uint f_nm {
            get {
                return this.bf(3, 17);
            }
        }
        
        public uint f_ST {
            get {
                return this.bf(1, 20);
            }
        }
        
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("sz:");
            sb.Append(this.f_sz);
            sb.Append(" sd:");
            sb.Append(this.f_sd);
            sb.Append(" nm:");
            sb.Append(this.f_nm);
            sb.Append(" ST:");
            sb.Append(this.f_ST);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwSPID : mcBiwOther {
        
        public const byte fVal = 2;
        
        public mcBiwSPID(uint Value) : 
                base(Value) {
        }
        
        public uint f_sp {
            // sp takes 14 bits, 5..18, the same span as the zone id field.
            get {
                return this.bf(14, 5);
            }
        }
        
        public uint f_S {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_L {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// Frame value 2 makes the line begin "BIW (02   ) (sp:", followed by sp, S and L in
        /// decimal.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("sp:");
            sb.Append(this.f_sp);
            sb.Append(" S:");
            sb.Append(this.f_S);
            sb.Append(" L:");
            sb.Append(this.f_L);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwRegMan : mcBiwOther {
        
        public const byte fVal = 3;
        
        public mcBiwRegMan(uint Value) : 
                base(Value) {
        }
        
        public uint f_OW {
            get {
                return this.bf(1, 5);
            }
        }
        
        public uint f_OK {
            get {
                return this.bf(1, 6);
            }
        }
        
        public uint f_PC {
            get {
                return this.bf(1, 7);
            }
        }
        
        public uint f_in {
            get {
                return this.bf(8, 8);
            }
        }
        
        public uint f_rp {
            get {
                return this.bf(4, 16);
            }
        }
        
        public uint f_SE {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// Prints every field the class decodes, in bit order from OW to SE.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("OW:");
            sb.Append(this.f_OW);
            sb.Append(" OK:");
            sb.Append(this.f_OK);
            sb.Append(" PC:");
            sb.Append(this.f_PC);
            sb.Append(" in:");
            sb.Append(this.f_in);
            sb.Append(" rp:");
            sb.Append(this.f_rp);
            sb.Append(" SE:");
            sb.Append(this.f_SE);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwSCIFrame : mcBiwOther {
        
        public const byte fVal = 4;
        
        public mcBiwSCIFrame(uint Value) : 
                base(Value) {
        }
        
        /// <summary>
        /// sc and sf are both printed and forwarded by Update.
        /// </summary>
        public uint f_sc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_sf {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_fc {
            get {
                return this.bf(3, 15);
            }
        }
        
        public uint f_SP {
            get {
                return this.bf(1, 18);
            }
        }
        
        /// <summary>
        /// Decoded but neither printed nor forwarded by Update.
        /// </summary>
        public uint f_r1 {
            get {
                return this.bf(2, 19);
            }
        }
        
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("sc:");
            sb.Append(this.f_sc);
            sb.Append(" sf:");
            sb.Append(this.f_sf);
            sb.Append(" fc:");
            // fc is decoded but the rest of the word past SP is not shown.
            sb.Append(this.f_fc);
            sb.Append(" SP:");
            sb.Append(this.f_SP);
            sb.Append(")");
            return sb.ToString();
        }
        
        /// <summary>
        /// Passes SCI frame timing to the status display; MSI is always set true for this word.
        /// </summary>
        public override void Update(rfxStatus.IHandler Handler) {
            // A fresh action object is filled on every call, so nothing is shared between updates.
            rfxStatus.actSciFrameInfo act = new rfxStatus.actSciFrameInfo();
            act.flx_sc = this.f_sc;
            act.flx_sf = this.f_sf;
            // Bits become bools: any non-zero value counts as set.
            act.flx_SP = (this.f_SP != 0);
            act.flx_MSI = true;
            // Handler is dereferenced only here, so a null handler throws NullReferenceException
            // after the action is built.
            Handler.Update(act);
        }
    }
    
    /// <summary>
    /// Decodes sc, sf and fc with the same arguments as mcBiwSCIFrame, but TS, SS and SZ take the
    /// place of SP and r1, all six are printed, and this class overrides no Update.
    /// </summary>
    public sealed class mcBiwOtherSCIFrame : mcBiwOther {
        
        public const byte fVal = 5;
        
        public mcBiwOtherSCIFrame(uint Value) : 
                base(Value) {
        }
        
        public uint f_sc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_sf {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_fc {
            get {
                return this.bf(3, 15);
            }
        }
        
        public uint f_TS {
            get {
                return this.bf(1, 18);
            }
        }
        
        public uint f_SS {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_SZ {
            get {
                return this.bf(1, 20);
            }
        }
        
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("sc:");
            sb.Append(this.f_sc);
            sb.Append(" sf:");
            sb.Append(this.f_sf);
            sb.Append(" fc:");
            sb.Append(this.f_fc);
            sb.Append(" TS:");
            sb.Append(this.f_TS);
            sb.Append(" SS:");
            sb.Append(this.f_SS);
            sb.Append(" SZ:");
            sb.Append(this.f_SZ);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwISFrame : mcBiwOther {
        
        public const byte fVal = 6;
        
        public mcBiwISFrame(uint Value) : 
                base(Value) {
        }
        
        /// <summary>
        /// ic and if use the same arguments as sc and sf in mcBiwSCIFrame, (3,5) and (7,8), and
        /// Update forwards them the same way.
        /// </summary>
        public uint f_ic {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_if {
            get {
                return this.bf(7, 8);
            }
        }
        
        /// <summary>
        /// r1 and r2 are decoded but neither printed nor sent by Update.
        /// </summary>
        public uint f_r1 {
            get {
                return this.bf(3, 15);
            }
        }
        
        public uint f_IP {
            get {
                return this.bf(1, 18);
            }
        }
        
        public uint f_r2 {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_AL {
            get {
                return this.bf(1, 20);
            }
        }
        
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("ic:");
            sb.Append(this.f_ic);
            sb.Append(" if:");
            sb.Append(this.f_if);
            sb.Append(" IP:");
            sb.Append(this.f_IP);
            sb.Append(" AL:");
            sb.Append(this.f_AL);
            sb.Append(")");
            return sb.ToString();
        }
        
        /// <summary>
        /// Passes IS frame timing to the status display; the reserved fields are not sent.
        /// </summary>
        public override void Update(rfxStatus.IHandler Handler) {
            rfxStatus.actIsFrameInfo act = new rfxStatus.actIsFrameInfo();
            act.flx_ic = this.f_ic;
            act.flx_if = this.f_if;
            // IP becomes true for any non-zero value; unlike the SCI frame update, no MSI flag is
            // set here.
            act.flx_IP = (this.f_IP != 0);
            Handler.Update(act);
        }
    }
    
    public sealed class mcBiwBaseFrame1 : mcBiwOther {
        
        public const byte fVal = 7;
        
        public mcBiwBaseFrame1(uint Value) : 
                base(Value) {
        }
        
        public uint f_pc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_pf {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_ps {
            get {
                return this.bf(6, 15);
            }
        }
        
        /// <summary>
        /// Prints pc, pf and ps in decimal; the arguments (3,5), (7,8) and (6,15) follow the SCI
        /// frame pattern.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("pc:");
            sb.Append(this.f_pc);
            sb.Append(" pf:");
            sb.Append(this.f_pf);
            sb.Append(" ps:");
            sb.Append(this.f_ps);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwBaseFrame2 : mcBiwOther {
        
        public const byte fVal = 8;
        
        public mcBiwBaseFrame2(uint Value) : 
                base(Value) {
        }
        
        public uint f_cs {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_pn {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_cn {
            get {
                return this.bf(6, 15);
            }
        }
        
        /// <summary>
        /// Same argument pattern as mcBiwBaseFrame1, (3,5), (7,8) and (6,15), under the labels cs,
        /// pn and cn.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("cs:");
            sb.Append(this.f_cs);
            sb.Append(" pn:");
            sb.Append(this.f_pn);
            sb.Append(" cn:");
            sb.Append(this.f_cn);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwFChInfo : mcBiwOther {
        
        public const byte fVal = 9;
        
        public mcBiwFChInfo(uint Value) : 
                base(Value) {
        }
        
        public uint f_fc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_s {
            get {
                // s spans bits 8..18, 11 bits, e.g. 0x7FF00 gives 2047.
                return this.bf(11, 8);
            }
        }
        
        public uint f_CH {
            get {
                return this.bf(1, 19);
            }
        }
        
        public uint f_CS {
            get {
                return this.bf(1, 20);
            }
        }
        
        /// <summary>
        /// The fc here shares only its name with the fc of mcBiwSCIFrame: it is read with arguments
        /// (3,5), not (3,15).
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("fc:");
            sb.Append(this.f_fc);
            sb.Append(" s:");
            sb.Append(this.f_s);
            sb.Append(" CH:");
            sb.Append(this.f_CH);
            sb.Append(" CS:");
            sb.Append(this.f_CS);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwRChInfo : mcBiwOther {
        
        public const byte fVal = 10;
        
        public mcBiwRChInfo(uint Value) : 
                base(Value) {
        }
        
        public uint f_rc {
            get {
                return this.bf(3, 5);
            }
        }
        
        /// <summary>
        /// c spans 11 bits, 8..18, before sd at 19..20.
        /// </summary>
        public uint f_c {
            get {
                return this.bf(11, 8);
            }
        }
        
        public uint f_sd {
            get {
                return this.bf(2, 19);
            }
        }
        
        /// <summary>
        /// Prints rc, c and sd; rc is read with the same arguments as in mcBiwRChCluster and
        /// mcBiwALOHA1.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("rc:");
            sb.Append(this.f_rc);
            sb.Append(" c:");
            sb.Append(this.f_c);
            sb.Append(" sd:");
            sb.Append(this.f_sd);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwRChCluster : mcBiwOther {
        
        public const byte fVal = 11;
        
        public mcBiwRChCluster(uint Value) : 
                base(Value) {
        }
        
        public uint f_rc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_rs {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_rn {
            get {
                return this.bf(6, 15);
            }
        }
        
        /// <summary>
        /// Prints rc, rs and rn in decimal, with the (3,5), (7,8), (6,15) pattern of the base frame
        /// words.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("rc:");
            sb.Append(this.f_rc);
            sb.Append(" rs:");
            sb.Append(this.f_rs);
            sb.Append(" rn:");
            sb.Append(this.f_rn);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwALOHA1 : mcBiwOther {
        
        public const byte fVal = 12;
        
        public mcBiwALOHA1(uint Value) : 
                base(Value) {
        }
        
        public uint f_rc {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_ab {
            get {
                return this.bf(7, 8);
            }
        }
        
        public uint f_cc {
            get {
                return this.bf(3, 15);
            }
        }
        
        public uint f_AA {
            get {
                return this.bf(1, 18);
            }
        }
        
        /// <summary>
        /// Decoded but not printed.
        /// </summary>
        public uint f_r1 {
            get {
                return this.bf(2, 19);
            }
        }
        
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("rc:");
            sb.Append(this.f_rc);
            sb.Append(" ab:");
            sb.Append(this.f_ab);
            sb.Append(" cc:");
            sb.Append(this.f_cc);
            sb.Append(" AA:");
            sb.Append(this.f_AA);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwALOHA2 : mcBiwOther {
        
        public const byte fVal = 13;
        
        public mcBiwALOHA2(uint Value) : 
                base(Value) {
        }
        
        public uint f_ri {
            get {
                return this.bf(3, 5);
            }
        }
        
        public uint f_t {
            get {
                return this.bf(8, 8);
            }
        }
        
        public uint f_LT {
            get {
                return this.bf(1, 16);
            }
        }
        
        public uint f_IA {
            get {
                return this.bf(1, 17);
            }
        }
        
        public uint f_rt {
            get {
                return this.bf(3, 18);
            }
        }
        
        /// <summary>
        /// Prints all five fields; t comes from an 8-wide field and prints as a decimal number.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("ri:");
            sb.Append(this.f_ri);
            sb.Append(" t:");
            sb.Append(this.f_t);
            sb.Append(" LT:");
            sb.Append(this.f_LT);
            sb.Append(" IA:");
            sb.Append(this.f_IA);
            sb.Append(" rt:");
            sb.Append(this.f_rt);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwLocalScan1 : mcBiwOther {
        
        public const byte fVal = 15;
        
        public mcBiwLocalScan1(uint Value) : 
                base(Value) {
        }
        
        /// <summary>
        /// cn is 4 wide here, unlike the 6-wide cn of mcBiwBaseFrame2.
        /// </summary>
        public uint f_cn {
            get {
                return this.bf(4, 5);
            }
        }
        
        /// <summary>
        /// Bit 9 is read but not printed.
        /// </summary>
        public uint f_r1 {
            get {
                return this.bf(1, 9);
            }
        }
        
        public uint f_PR {
            get {
                return this.bf(1, 10);
            }
        }
        
        /// <summary>
        /// sc and sf use arguments (3,11) and (7,14) here, not the (3,5) and (7,8) of the SCI frame
        /// words.
        /// </summary>
        public uint f_sc {
            get {
                return this.bf(3, 11);
            }
        }
        
        public uint f_sf {
            get {
                return this.bf(7, 14);
            }
        }
        
        /// <summary>
        /// Prints cn, PR, sc and sf; r1 is skipped.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("cn:");
            sb.Append(this.f_cn);
            sb.Append(" PR:");
            sb.Append(this.f_PR);
            sb.Append(" sc:");
            sb.Append(this.f_sc);
            sb.Append(" sf:");
            sb.Append(this.f_sf);
            sb.Append(")");
            return sb.ToString();
        }
    }
    
    public sealed class mcBiwLocalScan2 : mcBiwOther {
        
        public const byte fVal = 16;
        
        public mcBiwLocalScan2(uint Value) : 
                base(Value) {
        }
        
        /// <summary>
        /// Same arguments as cn in mcBiwLocalScan1, so both local scan words decode it identically.
        /// </summary>
        public uint f_cn {
            get {
                return this.bf(4, 5);
            }
        }
        
        public uint f_CS {
            get {
                return this.bf(1, 9);
            }
        }
        
        /// <summary>
        /// s takes 11 bits, 10..20, the whole top of the 21-bit word.
        /// </summary>
        public uint f_s {
            get {
                return this.bf(11, 10);
            }
        }
        
        /// <summary>
        /// Prints cn, CS and s in decimal after the common prefix; frame 16 shows as "BIW (10   )
        /// (cn:" because the prefix uses hex.
        /// </summary>
        public override string GetMessageString() {
            System.Text.StringBuilder sb = this.SetupString();
            sb.Append("cn:");
            sb.Append(this.f_cn);
            sb.Append(" CS:");
            sb.Append(this.f_CS);
            sb.Append(" s:");
            sb.Append(this.f_s);
            sb.Append(")");
            return sb.ToString();
        }
    }
}
