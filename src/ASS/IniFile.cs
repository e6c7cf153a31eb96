/*
 * Holds the serial-port, measurement, logging, display and distance-correction settings in memory
 * and moves them to and from an INI-style store through SYRIREL.IniCtrl. ReadIniFile fetches each
 * key as text with a fallback default, parses it and hands most values to a validating setter,
 * while the distance-correction arrays are parsed straight into public fields. WriteIniFile writes
 * the same set of keys back, formatting each getter result or array element as text. Until
 * ReadIniFile runs, the getters return the field initializers. A setter that rejects a value keeps
 * the previous value and records a message that GetErrMsg returns.
 */
namespace ASS
{
    /**
     * <summary>設定ファイル格納クラス<summary>
     * */
    public class IniFile
    {
        // RS-232Cの設定キー
        public const string RS232C = "RS232C";
        /// <summary>
        /// These key strings are shared by ReadIniFile and WriteIniFile, so one constant fixes both
        /// the name read and the name written. Changing the text means entries already stored under
        /// the old name are no longer matched when reading.
        /// </summary>
        public const string COM_PORT = "comPort";
        public const string BAUD_RATE = "baudRate";
        public const string READ_TIMEOUT = "readTimeout";
        public const string WRITE_TIMEOUT = "writeTimeout";

        // 測定方法の設定キー
        public const string MEASURE = "MEASURE";
        /// <summary>
        /// Keys of the MEASURE section. Each is parsed with int.Parse and checked by its setter,
        /// except bCommand, whose setter takes any integer.
        /// </summary>
        public const string MEASURE_TIME = "measureTime";
        public const string MEASURE_INTERVAL = "measureInterval";
        public const string AVERAGE_TIMES = "averageTimes";
        public const string NUM_ONCE = "numOnce";
        public const string SENSOR_BIT = "sensorBit";
        public const string B_COMMAND = "bCommand";
        
        // ログの設定キー
        public const string LOG = "LOG";
        /// <summary>
        /// Keys of the LOG section. They are read as raw strings, and their setters reject only
        /// null or empty text.
        /// </summary>
        public const string LOG_FOLDER = "logFolder";
        public const string LOG_HEADER = "logHeader";
        
        // 表示の設定キー
        public const string DISPLAY = "DISPLAY";
        /// <summary>
        /// Keys of the DISPLAY section. The nine GRAPH_*_R/G/B keys are colour components, which
        /// their setters limit to 0..255. The MAX/MIN pairs are the manual axis limits for the
        /// three graph modes.
        /// </summary>
        public const string GRAPH_TYPE = "graphType";
        public const string LOG_CHECK = "logCheck";
        public const string SCALE_CHECK = "scaleCheck";
        public const string GRAPH_X = "graphX";
        public const string CNT_MAX = "cntMax";
        public const string CNT_MIN = "cntMin";
        public const string FREQ_MAX = "freqMax";
        public const string FREQ_MIN = "freqMin";
        public const string DIS_MAX = "disMax";
        public const string DIS_MIN = "disMin";
        public const string GRAPH_CNT_R = "graphCntR";
        public const string GRAPH_CNT_G = "graphCntG";
        public const string GRAPH_CNT_B = "graphCntB";
        public const string GRAPH_FREQ_R = "graphFreqR";
        public const string GRAPH_FREQ_G = "graphFreqG";
        public const string GRAPH_FREQ_B = "graphFreqB";
        public const string GRAPH_DIS_R  = "graphDisR";
        public const string GRAPH_DIS_G  = "graphDisG";
        public const string GRAPH_DIS_B  = "graphDisB";
        
        // 距離補正計算のキー
        public const string DISTANCE = "DISTANCE";
        public const string CALC_0 = "calculation0";        // 計算式 a
        public const string CALC_1 = "calculation1";        // 計算式 b
        public const string CALC_2 = "calculation2";        // 計算式 c
        public const string CALC_3 = "calculation3";        // 計算式 d
        public const string CALC_4 = "calculation4";        // 計算式 e
        public const string DIS_TYPE = "disType";           // 距離補正方法 0=デフォルト  1=パラメータ指定
        public const string DEFAULT_LIST_SELECT = "defaultListSelect";  // 距離補正デフォルト値選択保存
        public const string OFFSET_CHECK = "offsetCheck";               // 距離補正値をオフセットにするかどうか
        public const string OFFSET_DISTANCE = "offsetDistance";         // オフセット距離
        public const string OFFSET_FREQUENCY_0 = "offsetFrequency_0";   // オフセット周波数0
        public const string OFFSET_FREQUENCY_1 = "offsetFrequency_1";   // オフセット周波数1
        public const string OFFSET_FREQUENCY_2 = "offsetFrequency_2";   // オフセット周波数2
        /// <summary>
        /// Key SELECT_r_CALC_c is read into and written from numSelectCalc[r, c], so row r is one
        /// of the three preset selections and column c one of the five formula coefficients.
        /// </summary>
        public const string SELECT_0_CALC_0 = "select0clac0";     // 催事補正計算式0のパラメータ0
        public const string SELECT_0_CALC_1 = "select0calc1";     // 催事補正計算式0のパラメータ1
        public const string SELECT_0_CALC_2 = "select0calc2";     // 催事補正計算式0のパラメータ2
        public const string SELECT_0_CALC_3 = "select0calc3";     // 催事補正計算式0のパラメータ3
        public const string SELECT_0_CALC_4 = "select0calc4";     // 催事補正計算式0のパラメータ4
        public const string SELECT_1_CALC_0 = "select1calc0";     // 催事補正計算式1のパラメータ0
        public const string SELECT_1_CALC_1 = "select1calc1";     // 催事補正計算式1のパラメータ1
        public const string SELECT_1_CALC_2 = "select1calc2";     // 催事補正計算式1のパラメータ2
        public const string SELECT_1_CALC_3 = "select1calc3";     // 催事補正計算式1のパラメータ3
        public const string SELECT_1_CALC_4 = "select1calc4";     // 催事補正計算式1のパラメータ4
        public const string SELECT_2_CALC_0 = "select2calc0";     // 催事補正計算式2のパラメータ0
        public const string SELECT_2_CALC_1 = "select2calc1";     // 催事補正計算式2のパラメータ1
        public const string SELECT_2_CALC_2 = "select2calc2";     // 催事補正計算式2のパラメータ2
        public const string SELECT_2_CALC_3 = "select2calc3";     // 催事補正計算式2のパラメータ3
        public const string SELECT_2_CALC_4 = "select2calc4";     // 催事補正計算式2のパラメータ4
        /// <summary>
        /// SELECT_n_FREQUENCY maps to numSelectFrequency[n], one entry per preset selection n =
        /// 0..2.
        /// </summary>
        public const string SELECT_0_FREQUENCY = "select0frequency";     // 催事補正値 周波数0
        public const string SELECT_1_FREQUENCY = "select1frequency";     // 催事補正値 周波数1
        public const string SELECT_2_FREQUENCY = "select2frequency";     // 催事補正値 周波数2
        /// <summary>
        /// PARAMETER_CALC_n maps to numParameterCalc[n], the five user-specified coefficients used
        /// alongside the presets in numSelectCalc.
        /// </summary>
        public const string PARAMETER_CALC_0 = "parameterCalc0";     // パラメータ指定計算式パラメータ0
        public const string PARAMETER_CALC_1 = "parameterCalc1";     // パラメータ指定計算式パラメータ1
        public const string PARAMETER_CALC_2 = "parameterCalc2";     // パラメータ指定計算式パラメータ2
        public const string PARAMETER_CALC_3 = "parameterCalc3";     // パラメータ指定計算式パラメータ3
        public const string PARAMETER_CALC_4 = "parameterCalc4";     // パラメータ指定計算式パラメータ4
        public const string CALC_OFFSET = "calcOffset";     //  計算式 オフセット値
        /// <summary>
        /// The SELECT_n_MIN/MAX_FREQUENCY and SELECT_n_MIN/MAX_DISTANCE keys fill
        /// numSelectMinFrequency, numSelectMaxFrequency, numSelectMinDistance and
        /// numSelectMaxDistance at index n, one bound pair per preset selection.
        /// </summary>
        public const string SELECT_0_MIN_FREQUENCY = "select0MinFrequency";     // デフォルト指定0の最少周波数
        public const string SELECT_1_MIN_FREQUENCY = "select1MinFrequency";     // デフォルト指定1の最少周波数
        public const string SELECT_2_MIN_FREQUENCY = "select2MinFrequency";     // デフォルト指定2の最少周波数
        public const string SELECT_0_MAX_FREQUENCY = "select0MaxFrequency";     // デフォルト指定0の最大周波数
        public const string SELECT_1_MAX_FREQUENCY = "select1MaxFrequency";     // デフォルト指定1の最大周波数
        public const string SELECT_2_MAX_FREQUENCY = "select2MaxFrequency";     // デフォルト指定2の最大周波数
        public const string SELECT_0_MIN_DISTANCE = "select0MinDistance";     // デフォルト指定0の最少距離
        public const string SELECT_1_MIN_DISTANCE = "select1MinDistance";     // デフォルト指定1の最少距離
        public const string SELECT_2_MIN_DISTANCE = "select2MinDistance";     // デフォルト指定2の最少距離
        public const string SELECT_0_MAX_DISTANCE = "select0MaxDistance";     // デフォルト指定0の最大距離
        public const string SELECT_1_MAX_DISTANCE = "select1MaxDistance";     // デフォルト指定1の最大距離
        public const string SELECT_2_MAX_DISTANCE = "select2MaxDistance";     // デフォルト指定2の最大距離
        
       
 
        // メンバ
        SYRIREL.IniCtrl iniFile = new SYRIREL.IniCtrl("");

        // エラーメッセージ
        private string   errMsg = "";

        // RS-232C関係
        private string comPort = "";
        /// <summary>
        /// The starting value 19200 is one of the six rates SetBaudRate accepts. It stays in force
        /// if the stored rate is rejected during ReadIniFile.
        /// </summary>
        private int baudRate = 19200;
        private int readTimeout = 200;
        private int writeTimeout = -1;

        // 測定モード関係
        private int  measureTime = 100;
        private int  measureInterval = 100;
        private int  averageTimes = 1;
        private int  numOnce = 1;
        /// <summary>
        /// The starting value 16 is one of the three widths SetSensorBit accepts, so a rejected
        /// stored value leaves a valid width in place.
        /// </summary>
        private int  sensorBit = 16;
        private int  bCommand = -1;

        // ログ関係
        private string  logFolder = "./";
        private string  logHeader = "LOG";

        // ユーザーインターフェース関係
        private int  graphType = 1;
        /// <summary>
        /// This field has no initializer, so it is false until SetLogCheck runs. ReadIniFile sets
        /// it true only when the stored text is exactly "1".
        /// </summary>
        private bool logCheck;
        /// <summary>
        /// The initializer 1 equals SCALE_MANUAL, but the fallback text passed in ReadIniFile is
        /// "0" (SCALE_AUTO). After a read that finds no entry, the value therefore becomes 0, not
        /// 1.
        /// </summary>
        private int  scaleCheck = 1;
        private double graphX = 0.2;
        /// <summary>
        /// This field and cntMin are uint, so they are read with uint.Parse. Their setters accept
        /// any value without comparing the two.
        /// </summary>
        private uint  cntMax = 65535;
        private uint  cntMin = 0;
        private int  freqMax = 655;
        private int  freqMin = 000;
        /// <summary>
        /// The initializer here is 1000, but ReadIniFile supplies "1500" as the fallback for
        /// DIS_MAX. So the value before any read differs from the value after a read that finds no
        /// entry.
        /// </summary>
        private int  disMax = 1000;
        private int  disMin = 500;
        /// <summary>
        /// The default colours give the count, frequency and distance graphs a dominant blue, green
        /// and red component respectively. All start within the 0..255 range the setters enforce.
        /// </summary>
        private int  graphCntR = 63;
        private int  graphCntG = 63;
        private int  graphCntB = 255;
        private int  graphFreqR = 63;
        private int  graphFreqG = 255;
        private int  graphFreqB = 63;
        private int  graphDisR = 255;
        private int  graphDisG = 63;
        private int  graphDisB = 63;

        // 距離補正関係
        private int  numDisType = DISTANCE_DEFAULT;         // 補正値方式  デフォルト指定 or パラメータ指定
        /// <summary>
        /// Kept in 0..DISTANCE_NUM_DEFAULT - 1 by SetDefaultListSelect, so it can index the
        /// three-element select arrays without a bounds check.
        /// </summary>
        private int  numDefaultListSelect = 0;              // 補正計算値コンボボックス値保存
        /// <summary>
        /// Read with bool.Parse and written with bool.ToString. Unlike LOG_CHECK, it is therefore
        /// stored as "True"/"False" text, not "1"/"0".
        /// </summary>
        private bool blOffsetCheck = true;              // オフセット値が 加 か 減 か
        private int  numOffsetDistance = 1000;          // オフセット値 距離
        /// <summary>
        /// Public and without a setter, so callers assign it directly. ReadIniFile and WriteIniFile
        /// use it as is, with no range check.
        /// </summary>
        public double numCalcOffset;
        /// <summary>
        /// Sized DISTANCE_NUM_DEFAULT (3), one offset frequency per preset selection. Being public,
        /// any caller can change the elements, and WriteIniFile saves whatever they hold.
        /// </summary>
        public double[] numOffsetFrequency = new double[DISTANCE_NUM_DEFAULT];             // オフセット値計算式要素
        /// <summary>
        /// Sized DISTANCE_NUM_CALC (5) and filled from CALC_0..CALC_4, each with fallback text "0".
        /// </summary>
        public double[] numCalc = new double[DISTANCE_NUM_CALC];               // 計算式要素  default
        /// <summary>
        /// A 3 x 5 table: the first index is the preset selection 0..2, the second the coefficient
        /// 0..4, matching the SELECT_r_CALC_c keys.
        /// </summary>
        public double[,] numSelectCalc = new double[DISTANCE_NUM_DEFAULT, DISTANCE_NUM_CALC];         // 距離補正計算式要素  予め定められた値
        /// <summary>
        /// Filled from SELECT_n_FREQUENCY. Its fallback texts are the same three numbers used for
        /// numOffsetFrequency.
        /// </summary>
        public double[] numSelectFrequency = new double[DISTANCE_NUM_DEFAULT];   // 選択された催事がある時の催事オフセット周波数
        /// <summary>
        /// Five coefficients used when the distance-correction method is DISTANCE_PARAMETER rather
        /// than a preset. Each falls back to "0" when read.
        /// </summary>
        public double[] numParameterCalc = new double[DISTANCE_NUM_CALC];         // 計算式要素  パラメータ指定
        /// <summary>
        /// The minimum and maximum frequency arrays hold one bound per preset selection, parsed
        /// with double.Parse. Nothing checks that the minimum is below the maximum.
        /// </summary>
        public double[] numSelectMinFrequency = new double[DISTANCE_NUM_DEFAULT];    // デフォルト指定0～2の最少周波数
        public double[] numSelectMaxFrequency = new double[DISTANCE_NUM_DEFAULT];    // デフォルト指定0～2の最大周波数
        /// <summary>
        /// The distance bound arrays are int, parsed with int.Parse. With the fallback texts,
        /// selection 0 spans 500..2000 and selections 1 and 2 span 500..1500.
        /// </summary>
        public int[] numSelectMinDistance = new int[DISTANCE_NUM_DEFAULT];        // デフォルト指定0～2の最少距離
        public int[] numSelectMaxDistance = new int[DISTANCE_NUM_DEFAULT];        // デフォルト指定0～2の最大距離

        
        // グラフ表示モード
        public const int GRAPH_COUNT     = 0;
        /// <summary>
        /// Values accepted by SetGraphType. ReadIniFile's fallback text "1" selects
        /// GRAPH_FREQUENCY.
        /// </summary>
        public const int GRAPH_FREQUENCY = 1;
        public const int GRAPH_DISTANCE  = 2;
        
        // スケール調整方法
        public const int SCALE_AUTO   = 0;
        /// <summary>
        /// SetScaleCheck accepts only these two values.
        /// </summary>
        public const int SCALE_MANUAL = 1;

        // ロギングチェック
        public const string  LOG_CHECK_ON = "1";
        /// <summary>
        /// The text WriteIniFile stores for logCheck. ReadIniFile treats only "1" as on, so any
        /// other stored text reads as off.
        /// </summary>
        public const string  LOG_CHECK_OFF = "0";
        

        // 距離補正方法 デフォルト or パラメータ
        public const int DISTANCE_DEFAULT = 0;
        /// <summary>
        /// The two values SetDisType accepts for numDisType.
        /// </summary>
        public const int DISTANCE_PARAMETER = 1;
        

        // 入力数 / 計算数
        public const int DISTANCE_NUM_DEFAULT = 3;
        /// <summary>
        /// These sizes set the array lengths, but ReadIniFile and WriteIniFile index with literal
        /// 0..2 and 0..4. Raising a size needs matching keys and lines in both methods, or the
        /// extra elements are never loaded or saved.
        /// </summary>
        public const int DISTANCE_NUM_CALC = 5;
         
        /**
         * コンストラクタ
         * */
        public IniFile()
        {
           
        }
        
        /**
         * <summary>設定ファイルを読み込む<summary>
         * <return>false: 読み込み失敗  true: 読み込み成功</return>
         * */
        public bool ReadIniFile()
        {
            // Returns true only if every validating setter accepted its value. A rejection sets
            // flag and the remaining keys are still read, so one bad entry does not stop the
            // others from loading.
            string   str;   // 文字列格納用
    
            // エラーチェック用(設定ファイルが存在しない。キーが設定されていない場合)
            bool  flag = false;
    
            // RS-232Cの設定
            str = iniFile.GetIniString(RS232C, COM_PORT, "COM1");
            // SetComPort accepts any string, so this check can never set flag. It is kept in the
            // same form as the other keys.
            if( !SetComPort(str) ) { flag = true; }             // 存在しない値
            str = iniFile.GetIniString(RS232C, BAUD_RATE, "19200");
            // int.Parse throws FormatException for text that is not an integer. This method does
            // not catch it, so the exception leaves ReadIniFile and the fields set before it keep
            // their newly loaded values.
            if( !SetBaudRate(int.Parse(str)) ) { flag = true; } // 存在しない値
            str = iniFile.GetIniString(RS232C, READ_TIMEOUT, "200");
            if( !SetReadTimeout(int.Parse(str)) ) { flag = true; } // 存在しない値
            str = iniFile.GetIniString(RS232C, WRITE_TIMEOUT, "-1");
            if( !SetWriteTimeout(int.Parse(str)) ) { flag = true; } // 存在しない値


            // 測定方法の設定
            str = iniFile.GetIniString(MEASURE, MEASURE_TIME, "100");
            if( !SetMeasureTime(int.Parse(str)) ) { flag = true; }          // 存在しない値
            str = iniFile.GetIniString(MEASURE, MEASURE_INTERVAL, "100");
            if( !SetMeasureInterval(int.Parse(str)) ) { flag = true; }      // 存在しない値
            str = iniFile.GetIniString(MEASURE, AVERAGE_TIMES, "1");
            if( !SetAverageTimes(int.Parse(str)) ) { flag = true; }         // 存在しない値
            str = iniFile.GetIniString(MEASURE, NUM_ONCE, "1");
            if( !SetNumOnce(int.Parse(str)) ) { flag = true; }              // 存在しない値
            str = iniFile.GetIniString(MEASURE, SENSOR_BIT, "16");
            if( !SetSensorBit(int.Parse(str)) ) { flag = true; }             // 存在しない値
            str = iniFile.GetIniString(MEASURE, B_COMMAND, "-1");
            if( !SetBCommand(int.Parse(str)) ) { flag = true; }             // 存在しない値
    
    
            // ログの設定
            str = iniFile.GetIniString(LOG, LOG_FOLDER, "./");
            if( !SetLogFolder(str) ) { flag = true; }   // フォルダの指定がない
            str = iniFile.GetIniString(LOG, LOG_HEADER, "LOG");
            if( !SetLogHeader(str) ) { flag = true; }   // ヘッダの指定がない
    
            // 表示の設定
            str = iniFile.GetIniString(DISPLAY, GRAPH_TYPE, "1");
            if( !SetGraphType(int.Parse(str)) ) { flag = true; }    // 存在しない値
            str = iniFile.GetIniString(DISPLAY, LOG_CHECK, "0");    
            // The setter always succeeds here. Any stored text other than exactly "1", including
            // "True", becomes false.
            if( !SetLogCheck(str == "1") ) { flag = true; }         // 存在しない値
            str = iniFile.GetIniString(DISPLAY, SCALE_CHECK, "0");    
            // The fallback "0" is SCALE_AUTO. For example, with no stored entry, scaleCheck
            // changes from its initial 1 to 0.
            if( !SetScaleCheck(int.Parse(str)) ) { flag = true; }   // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_X, "0.2");    
            // double.Parse and the ToString used in WriteIniFile both follow the current culture.
            // A file written under one decimal separator may not parse under another.
            if( !SetGraphX(double.Parse(str)) ) { flag = true; }   // 存在しない値
            str = iniFile.GetIniString(DISPLAY, CNT_MAX, "65535");    
            // uint.Parse throws OverflowException for a negative number such as "-1", rather than
            // returning a value the setter could reject.
            if( !SetCntMax(uint.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, CNT_MIN, "0");    
            if( !SetCntMin(uint.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, FREQ_MAX, "655");    
            if( !SetFreqMax(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, FREQ_MIN, "0");    
            if( !SetFreqMin(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, DIS_MAX, "1500");    
            // The fallback here is "1500", not the field's initial 1000.
            if( !SetDisMax(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, DIS_MIN, "500");    
            if( !SetDisMin(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_CNT_R, "63");    
            if( !SetGraphCntR(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_CNT_G, "63");    
            if( !SetGraphCntG(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_CNT_B, "255");    
            if( !SetGraphCntB(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_FREQ_R, "63");    
            if( !SetGraphFreqR(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_FREQ_G, "255");    
            if( !SetGraphFreqG(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_FREQ_B, "63");    
            if( !SetGraphFreqB(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_DIS_R, "255");    
            if( !SetGraphDisR(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_DIS_G, "63");    
            if( !SetGraphDisG(int.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISPLAY, GRAPH_DIS_B, "63");    
            if( !SetGraphDisB(int.Parse(str)) ) { flag = true; }     // 存在しない値

            // 距離補正 計算式
            str = iniFile.GetIniString(DISTANCE, CALC_0, "0");
            // The numCalc coefficients are assigned directly, with no setter, so a value that
            // parses never affects flag or errMsg.
            numCalc[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, CALC_1, "0");
            numCalc[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, CALC_2, "0");
            numCalc[2] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, CALC_3, "0");
            numCalc[3] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, CALC_4, "0");
            numCalc[4] = double.Parse(str);

            // 距離補正方法
            str = iniFile.GetIniString(DISTANCE, DIS_TYPE, "0");
            // Only 0 (DISTANCE_DEFAULT) and 1 (DISTANCE_PARAMETER) pass. Any other number leaves
            // numDisType unchanged and makes the method return false.
            if( !SetDisType(int.Parse(str)) ) { flag = true; }     // 存在しない値

            // 距離補正デフォルト値選択保存
            str = iniFile.GetIniString(DISTANCE, DEFAULT_LIST_SELECT, "0");
            // SetDefaultListSelect clamps instead of rejecting, so this line never sets flag. A
            // stored 7 loads as 2.
            if( !SetDefaultListSelect(int.Parse(str)) ) { flag = true; }     // 存在しない値

            // 距離補正オフセットの設定
            str = iniFile.GetIniString(DISTANCE, OFFSET_CHECK, "true");
            // bool.Parse ignores case, so the "True"/"False" text that WriteIniFile produces with
            // bool.ToString reads back correctly. Text such as "1" throws FormatException.
            if( !SetOffsetCheck(bool.Parse(str)) ) { flag = true; }     // 存在しない値
            str = iniFile.GetIniString(DISTANCE, OFFSET_DISTANCE, "1000");
            if( !SetOffsetDistance(int.Parse(str)) ) { flag = true; }     // 存在しない値

            // オフセット値 ３つ
            str = iniFile.GetIniString(DISTANCE, OFFSET_FREQUENCY_0, "184.25");
            // The three offset frequencies are parsed into numOffsetFrequency[0..2] with no range
            // check, and they do not affect the return value.
            numOffsetFrequency[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, OFFSET_FREQUENCY_1, "334.159");
            numOffsetFrequency[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, OFFSET_FREQUENCY_2, "120.561");
            numOffsetFrequency[2] = double.Parse(str);

            // 催事計算式
            str = iniFile.GetIniString(DISTANCE, SELECT_0_CALC_0, "0.000310024047");
            // Each preset row r gets five coefficients, stored in numSelectCalc[r, 0..4]. The long
            // fallback strings apply only when the key is absent.
            numSelectCalc[0, 0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_0_CALC_1, "-0.244451498278");
            numSelectCalc[0, 1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_0_CALC_2, "72.368645779637");
            numSelectCalc[0, 2] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_0_CALC_3, "-9550.29769654633");
            numSelectCalc[0, 3] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_0_CALC_4, "475596.135614598");
            numSelectCalc[0, 4] = double.Parse(str);

            str = iniFile.GetIniString(DISTANCE, SELECT_1_CALC_0, "0.006913689257");
            numSelectCalc[1, 0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_CALC_1, "-9.546331281565");
            numSelectCalc[1, 1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_CALC_2, "4942.974626212340");
            numSelectCalc[1, 2] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_CALC_3, "-1137522.774377900000");
            numSelectCalc[1, 3] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_CALC_4, "98169537.660421700000");
            numSelectCalc[1, 4] = double.Parse(str);

            str = iniFile.GetIniString(DISTANCE, SELECT_2_CALC_0, "0.000991652938");
            numSelectCalc[2, 0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_CALC_1, "-0.540537597257");
            numSelectCalc[2, 1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_CALC_2, "110.777044057616");
            numSelectCalc[2, 2] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_CALC_3, "-10132.641391599200");
            numSelectCalc[2, 3] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_CALC_4, "350165.148193698000");
            numSelectCalc[2, 4] = double.Parse(str);

            // 催事のオフセット値読み込み
            str = iniFile.GetIniString(DISTANCE, SELECT_0_FREQUENCY, "184.25");
            // The fallback texts here match those of OFFSET_FREQUENCY_0..2, so both arrays start
            // out equal when neither key is stored.
            numSelectFrequency[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_FREQUENCY, "334.159");
            numSelectFrequency[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_FREQUENCY, "120.561");
            numSelectFrequency[2] = double.Parse(str);

            // パラメータ指定計算式
            str = iniFile.GetIniString(DISTANCE, PARAMETER_CALC_0, "0");
            // The user-specified coefficients are all "0" by default, like numCalc.
            numParameterCalc[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, PARAMETER_CALC_1, "0");
            numParameterCalc[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, PARAMETER_CALC_2, "0");
            numParameterCalc[2] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, PARAMETER_CALC_3, "0");
            numParameterCalc[3] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, PARAMETER_CALC_4, "0");
            numParameterCalc[4] = double.Parse(str);

            // default の距離補正 オフセット計算式
            str = iniFile.GetIniString(DISTANCE, CALC_OFFSET, "0");
            // numCalcOffset is a single public double, parsed without validation.
            numCalcOffset = double.Parse(str);

            // デフォルト指定の最少周波数
            str = iniFile.GetIniString(DISTANCE, SELECT_0_MIN_FREQUENCY, "161.221");
            // Bounds are loaded per preset index 0..2. The minimum and maximum sets are read
            // independently and never compared.
            numSelectMinFrequency[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_MIN_FREQUENCY, "328.86");
            numSelectMinFrequency[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_MIN_FREQUENCY, "112.274");
            numSelectMinFrequency[2] = double.Parse(str);

            // デフォルト指定の最大周波数
            str = iniFile.GetIniString(DISTANCE, SELECT_0_MAX_FREQUENCY, "218.471");
            numSelectMaxFrequency[0] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_MAX_FREQUENCY, "355.307");
            numSelectMaxFrequency[1] = double.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_MAX_FREQUENCY, "143.316");
            numSelectMaxFrequency[2] = double.Parse(str);

            // デフォルト指定の最少距離
            str = iniFile.GetIniString(DISTANCE, SELECT_0_MIN_DISTANCE, "500");
            // These bounds are integers, so a stored value with a decimal point, such as "500.5",
            // makes int.Parse throw.
            numSelectMinDistance[0] = int.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_MIN_DISTANCE, "500");
            numSelectMinDistance[1] = int.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_MIN_DISTANCE, "500");
            numSelectMinDistance[2] = int.Parse(str);

            // デフォルト指定の最大距離
            str = iniFile.GetIniString(DISTANCE, SELECT_0_MAX_DISTANCE, "2000");
            numSelectMaxDistance[0] = int.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_1_MAX_DISTANCE, "1500");
            numSelectMaxDistance[1] = int.Parse(str);
            str = iniFile.GetIniString(DISTANCE, SELECT_2_MAX_DISTANCE, "1500");
            numSelectMaxDistance[2] = int.Parse(str);

            // Each failing setter overwrites errMsg, so after a false result only the last
            // rejected key's message is available. No shown code clears errMsg, so after a true
            // result it may still hold a message from an earlier failure.
            if( flag ) { return false; }    // 存在しない値
            return true;
        }

        /**
         * <summary>設定ファイルを書き出す<summary>
         * */
        public void WriteIniFile()
        {
            // RS-232C の設定
            iniFile.SetIniString(RS232C, COM_PORT, GetComPort());
            // WriteIniFile stores every key that ReadIniFile reads, taking values from the getters
            // or directly from the public arrays. It validates nothing and returns nothing, so
            // whatever the fields and arrays hold at call time is what gets saved.
            iniFile.SetIniString(RS232C, BAUD_RATE, GetBaudRate().ToString());
            iniFile.SetIniString(RS232C, READ_TIMEOUT, GetReadTimeout().ToString());
            iniFile.SetIniString(RS232C, WRITE_TIMEOUT, GetWriteTimeout().ToString());

            // 測定モードの設定
            iniFile.SetIniString(MEASURE, MEASURE_TIME, GetMeasureTime().ToString());
            iniFile.SetIniString(MEASURE, MEASURE_INTERVAL, GetMeasureInterval().ToString());
            iniFile.SetIniString(MEASURE, AVERAGE_TIMES, GetAverageTimes().ToString());
            iniFile.SetIniString(MEASURE, NUM_ONCE, GetNumOnce().ToString());
            iniFile.SetIniString(MEASURE, SENSOR_BIT, GetSensorBit().ToString());
            iniFile.SetIniString(MEASURE, B_COMMAND, GetBCommand().ToString());

            // ログの設定
            iniFile.SetIniString(LOG, LOG_FOLDER, GetLogFolder());
            iniFile.SetIniString(LOG, LOG_HEADER, GetLogHeader());

            // 表示の設定
            iniFile.SetIniString(DISPLAY, GRAPH_TYPE, GetGraphType().ToString());

            // Stored as "1"/"0" so that ReadIniFile's comparison with "1" reads it back unchanged.
            if( GetLogCheck() ) {
                iniFile.SetIniString(DISPLAY, LOG_CHECK, LOG_CHECK_ON);
            } else {
                iniFile.SetIniString(DISPLAY, LOG_CHECK, LOG_CHECK_OFF);
            }
            iniFile.SetIniString(DISPLAY, SCALE_CHECK, GetScaleCheck().ToString());
            // Formatted with the current culture, matching the double.Parse in ReadIniFile on the
            // same machine.
            iniFile.SetIniString(DISPLAY, GRAPH_X, GetGraphX().ToString());
            iniFile.SetIniString(DISPLAY, CNT_MAX, GetCntMax().ToString());
            iniFile.SetIniString(DISPLAY, CNT_MIN, GetCntMin().ToString());
            iniFile.SetIniString(DISPLAY, FREQ_MAX, GetFreqMax().ToString());
            iniFile.SetIniString(DISPLAY, FREQ_MIN, GetFreqMin().ToString());
            iniFile.SetIniString(DISPLAY, DIS_MAX, GetDisMax().ToString());
            iniFile.SetIniString(DISPLAY, DIS_MIN, GetDisMin().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_CNT_R, GetGraphCntR().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_CNT_G, GetGraphCntG().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_CNT_B, GetGraphCntB().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_FREQ_R, GetGraphFreqR().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_FREQ_G, GetGraphFreqG().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_FREQ_B, GetGraphFreqB().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_DIS_R, GetGraphDisR().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_DIS_G, GetGraphDisG().ToString());
            iniFile.SetIniString(DISPLAY, GRAPH_DIS_B, GetGraphDisB().ToString());

            // 距離補正 計算式
            iniFile.SetIniString(DISTANCE, CALC_0, numCalc[0].ToString());
            // Array elements are written straight from the public fields, including any values
            // callers assigned without going through a setter.
            iniFile.SetIniString(DISTANCE, CALC_1, numCalc[1].ToString());
            iniFile.SetIniString(DISTANCE, CALC_2, numCalc[2].ToString());
            iniFile.SetIniString(DISTANCE, CALC_3, numCalc[3].ToString());
            iniFile.SetIniString(DISTANCE, CALC_4, numCalc[4].ToString());

            // 距離補正方法
            iniFile.SetIniString(DISTANCE, DIS_TYPE, GetDisType().ToString());

            // 距離補正デフォルト値選択保存
            iniFile.SetIniString(DISTANCE, DEFAULT_LIST_SELECT, GetDefaultListSelect().ToString());

            // 距離補正計算値のオフセット
            iniFile.SetIniString(DISTANCE, OFFSET_CHECK, GetOffsetCheck().ToString());
            iniFile.SetIniString(DISTANCE, OFFSET_DISTANCE, GetOffsetDistance().ToString());
            iniFile.SetIniString(DISTANCE, OFFSET_FREQUENCY_0, numOffsetFrequency[0].ToString());
            iniFile.SetIniString(DISTANCE, OFFSET_FREQUENCY_1, numOffsetFrequency[1].ToString());
            iniFile.SetIniString(DISTANCE, OFFSET_FREQUENCY_2, numOffsetFrequency[2].ToString());

            // 催事用計算式
            iniFile.SetIniString(DISTANCE, SELECT_0_CALC_0, numSelectCalc[0, 0].ToString());
            // The row-by-column layout here mirrors the read side: key SELECT_r_CALC_c always
            // pairs with numSelectCalc[r, c].
            iniFile.SetIniString(DISTANCE, SELECT_0_CALC_1, numSelectCalc[0, 1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_0_CALC_2, numSelectCalc[0, 2].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_0_CALC_3, numSelectCalc[0, 3].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_0_CALC_4, numSelectCalc[0, 4].ToString());

            iniFile.SetIniString(DISTANCE, SELECT_1_CALC_0, numSelectCalc[1, 0].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_CALC_1, numSelectCalc[1, 1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_CALC_2, numSelectCalc[1, 2].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_CALC_3, numSelectCalc[1, 3].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_CALC_4, numSelectCalc[1, 4].ToString());

            iniFile.SetIniString(DISTANCE, SELECT_2_CALC_0, numSelectCalc[2, 0].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_CALC_1, numSelectCalc[2, 1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_CALC_2, numSelectCalc[2, 2].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_CALC_3, numSelectCalc[2, 3].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_CALC_4, numSelectCalc[2, 4].ToString());

            // 催事オフセット値
            iniFile.SetIniString(DISTANCE, SELECT_0_FREQUENCY, numSelectFrequency[0].ToString());
            // Each preset selection's frequency is written from numSelectFrequency at the same
            // index.
            iniFile.SetIniString(DISTANCE, SELECT_1_FREQUENCY, numSelectFrequency[1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_FREQUENCY, numSelectFrequency[2].ToString());

            // パラメータ指定計算式
            iniFile.SetIniString(DISTANCE, PARAMETER_CALC_0, numParameterCalc[0].ToString());
            // The user-specified coefficients are saved regardless of the current numDisType.
            iniFile.SetIniString(DISTANCE, PARAMETER_CALC_1, numParameterCalc[1].ToString());
            iniFile.SetIniString(DISTANCE, PARAMETER_CALC_2, numParameterCalc[2].ToString());
            iniFile.SetIniString(DISTANCE, PARAMETER_CALC_3, numParameterCalc[3].ToString());
            iniFile.SetIniString(DISTANCE, PARAMETER_CALC_4, numParameterCalc[4].ToString());

            // 距離補正 計算値オフセット値
            iniFile.SetIniString(DISTANCE, CALC_OFFSET, numCalcOffset.ToString());

            // デフォルト指定の最大周波数
            iniFile.SetIniString(DISTANCE, SELECT_0_MAX_FREQUENCY, numSelectMaxFrequency[0].ToString());
            // The maximum keys are written before the minimum keys, the reverse of ReadIniFile.
            // Each pair is addressed by key name, so the order does not change what is stored.
            iniFile.SetIniString(DISTANCE, SELECT_1_MAX_FREQUENCY, numSelectMaxFrequency[1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_MAX_FREQUENCY, numSelectMaxFrequency[2].ToString());

            // デフォルト指定最少周波数
            iniFile.SetIniString(DISTANCE, SELECT_0_MIN_FREQUENCY, numSelectMinFrequency[0].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_MIN_FREQUENCY, numSelectMinFrequency[1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_MIN_FREQUENCY, numSelectMinFrequency[2].ToString());

            // デフォルト指定最大距離
            iniFile.SetIniString(DISTANCE, SELECT_0_MAX_DISTANCE, numSelectMaxDistance[0].ToString());
            // The distance bounds are written as integer text, which the int.Parse in ReadIniFile
            // accepts back.
            iniFile.SetIniString(DISTANCE, SELECT_1_MAX_DISTANCE, numSelectMaxDistance[1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_MAX_DISTANCE, numSelectMaxDistance[2].ToString());

            // デフォルト指定最少距離
            iniFile.SetIniString(DISTANCE, SELECT_0_MIN_DISTANCE, numSelectMinDistance[0].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_1_MIN_DISTANCE, numSelectMinDistance[1].ToString());
            iniFile.SetIniString(DISTANCE, SELECT_2_MIN_DISTANCE, numSelectMinDistance[2].ToString());

        }
     
        /*---------設定値の取得・設定メソッド群-------------------------------*/
        
        // エラーメッセージの取得
        public string GetErrMsg()
        {
            // Returns the message from the most recent rejected setter call. It is empty if no
            // setter has failed since construction.
            return errMsg;
        }

        // RS-232C
        public bool SetComPort(string name)
        {
            // Any name is accepted, including an empty string, so this setter never fails and
            // never touches errMsg.
            comPort = name;
            return true;
        }
        public string GetComPort()
        {
            return comPort;
        }
        public bool SetBaudRate(int rate)
        {
            // Only these six rates are allowed. Any other value, such as 4800, records a message
            // and leaves baudRate at its previous value.
            switch( rate )
            {
                case 9600: case 14400: case 19200 : case 38400: case 57600: case 115200:
                    break;

                default:
                    errMsg = "baudRateの設定に失敗しました。";
                    return false;
            }

            // Reached only through the break of an allowed case, so baudRate always holds one of
            // the listed rates.
            baudRate = rate;
            return true;
        }
        public int GetBaudRate()
        {
            return baudRate;
        }
        public bool SetReadTimeout(int time)
        {
            // No range check is made, so negative values such as the default -1 are stored as
            // given.
            readTimeout = time;
            return true;
        }
        public int GetReadTimeout()
        {
            return readTimeout;
        }
        public bool SetWriteTimeout(int time)
        {
            // Like the read timeout, any integer is accepted.
            writeTimeout = time;
            return true;
        }
        public int  GetWriteTimeout()
        {
            return writeTimeout;
        }

        // 測定モード
        public bool SetMeasureTime(int time)
        {
            // Zero and negatives are rejected, so measureTime stays at least 1 once set.
            if( time <= 0 )
            {
                errMsg = "測定時間の設定に失敗しました。";
                return false;
            }

            measureTime = time;
            return true;
        }

        public int GetMeasureTime()
        {
            return measureTime;
        }
        public bool SetMeasureInterval(int time)
        {
            // Unlike the measurement time, an interval of 0 is allowed. Only negative values fail.
            if( time < 0 )
            {
                errMsg = "測定間隔の設定に失敗しました。";
                return false;
            }

            measureInterval = time;
            return true;
        }

        public int GetMeasureInterval()
        {
            return measureInterval;
        }

        public bool SetAverageTimes(int times)
        {
            // The count must be at least 1. For example, 0 fails and keeps the previous
            // averageTimes.
            if( times <= 0 )
            {
                errMsg = "平均化回数の設定に失敗しました。";
                return false;
            }

            averageTimes = times;
            return true;
        }

        public int GetAverageTimes()
        {
            return averageTimes;
        }

        public bool SetNumOnce(int num)
        {
            // The number taken at a time must be at least 1, the same rule as averageTimes.
            if( num <= 0 )
            {
                errMsg = "一回の取得数の設定に失敗しました。";
                return false;
            }

            numOnce = num;
            return true;
        }

        public int GetNumOnce()
        {
            return numOnce;
        }
        public bool SetSensorBit(int num)
        {
            // Only widths 16, 17 and 32 are stored. Any other value, such as 24, fails and keeps
            // the previous width.
            switch( num )
            {
                case 16: case 17: case 32:
                    sensorBit = num;
                    break;

                default:
                    errMsg = "センサ―ビット数の設定に失敗しました。";
                    return false;
            }

            return true;
        }

        public int GetSensorBit()
        {
            return sensorBit;
        }
        public bool SetBCommand(int use)
        {
            // Any integer is stored and the result is always true.
            bCommand = use;
            return true;
        }

        public int GetBCommand()
        {
            return bCommand;
        }

        // ログ
        public bool SetLogFolder(string folder)
        {
            // Only null and empty text are refused. Whether the folder exists is not checked here.
            if( folder == null || folder == "")
            {
                errMsg = "ログ保存フォルダの設定に失敗しました。";
                return false;
            }

            logFolder = folder;
            return true;
        }

        public string GetLogFolder()
        {
            return logFolder;
        }
        
        public bool SetLogHeader(string name)
        {
            // Same rule as the log folder: null or empty is refused, and any other text is stored
            // unchanged.
            if( name == null || name == "")
            {
                errMsg = "ログファイル名ヘッダの設定に失敗しました。";
                return false;
            }

            logHeader = name;
            return true;
        }
        
        public string GetLogHeader()
        {
            return logHeader;
        }
        
        // 表示関係
        public bool SetGraphType(int type)
        {
            // Accepts the three GRAPH_* constants 0..2. Any other number fails without changing
            // graphType.
            switch( type )
            {
                case GRAPH_COUNT: case GRAPH_FREQUENCY: case GRAPH_DISTANCE:
                    graphType = type;
                    break;

                default:
                    errMsg = "グラフ表示の設定に失敗しました。";
                    return false;
            }
            return true;

        }

        public int  GetGraphType()
        {
            return graphType;
        }

        public bool SetLogCheck(bool check)
        {
            // Always succeeds. The on/off text form is handled only by ReadIniFile and
            // WriteIniFile.
            logCheck = check;
            return true;
        }

        public bool GetLogCheck()
        {
            return logCheck;
        }

        public bool SetScaleCheck(int type)
        {
            // Only SCALE_AUTO (0) and SCALE_MANUAL (1) are stored.
            switch( type )
            {
                case SCALE_AUTO: case SCALE_MANUAL:
                    scaleCheck = type;
                    break;

                default:
                    errMsg = "グラフスケールの調整方法の設定に失敗しました。";
                    return false;
            }
            return true;

        }

        public int  GetScaleCheck()
        {
            return scaleCheck;
        }
        public bool SetGraphX(double scaleX)
        {
            // The X scale must be strictly positive. For example, 0 or -0.1 fails and leaves
            // graphX unchanged.
            if( scaleX <= 0 )
            {
                errMsg = "グラフスケールのXスケールの設定に失敗しました。";
                return false;
            }

            graphX = scaleX;
            return true;
        }
        
        public double GetGraphX()
        {
            return graphX;
        }

        public bool SetCntMax(uint num)
        {
            // Any uint is accepted, and cntMax and cntMin are stored independently of each other.
            cntMax = num;
            return true;
        }
        
        public uint GetCntMax()
        {
            return cntMax;
        }
        
        public bool SetCntMin(uint num)
        {
            cntMin = num;
            return true;
        }
        
        public uint GetCntMin()
        {
            return cntMin;
        }

        public bool SetFreqMax(int num)
        {
            // Negative limits fail, while 0 is allowed. The maximum and minimum are not compared
            // with each other.
            if( num < 0 )
            {
                errMsg = "グラフスケール　周波数最大値の設定に失敗しました。";
                return false;
            }

            freqMax = num;
            return true;
        }
        
        public int GetFreqMax()
        {
            return freqMax;
        }
        
        public bool SetFreqMin(int num)
        {
            if( num < 0 )
            {
                errMsg = "グラフスケール　周波数最少値の設定に失敗しました。";
                return false;
            }

            freqMin = num;
            return true;
        }
        
        public int GetFreqMin()
        {
            return freqMin;
        }
        
        public bool SetDisMax(int num)
        {
            // Same rule as the frequency limits: values of 0 or more are stored, and negatives
            // fail.
            if( num < 0 )
            {
                errMsg = "グラフスケール　距離最大値の設定に失敗しました。";
                return false;
            }

            disMax = num;
            return true;
        }
        
        public int GetDisMax()
        {
            return disMax;
        }
        
        public bool SetDisMin(int num)
        {
            if( num < 0 )
            {
                errMsg = "グラフスケール　距離最少値の設定に失敗しました。";
                return false;
            }

            disMin = num;
            return true;
        }
        
        public int GetDisMin()
        {
            return disMin;
        }
        
        public bool SetGraphCntR(int red)
        {
            // Each colour setter accepts 0..255 inclusive. For example, 256 or -1 fails and the
            // old component is kept.
            if( red < 0 || red > 255 )
            {
                errMsg = "グラフ　カウント値表示赤成分の設定に失敗しました。";
                return false;
            }

            graphCntR = red;
            return true;
        }
        
        public int GetGraphCntR()
        {
            return graphCntR;
        }
        
        public bool SetGraphCntG(int green)
        {
            if( green < 0 || green > 255 )
            {
                errMsg = "グラフ　カウント値表示緑成分の設定に失敗しました。";
                return false;
            }

            graphCntG = green;
            return true;
        }
        
        public int GetGraphCntG()
        {
            return graphCntG;
        }
        
        public bool SetGraphCntB(int blue)
        {
            if( blue < 0 || blue > 255 )
            {
                errMsg = "グラフ　カウント値表示青成分の設定に失敗しました。";
                return false;
            }

            graphCntB = blue;
            return true;
        }
        
        public int GetGraphCntB()
        {
            return graphCntB;
        }
        
        public bool SetGraphFreqR(int red)
        {
            if( red < 0 || red > 255 )
            {
                errMsg = "グラフ　周波数表示赤成分の設定に失敗しました。";
                return false;
            }

            graphFreqR = red;
            return true;
        }
        
        public int GetGraphFreqR()
        {
            return graphFreqR;
        }
        
        public bool SetGraphFreqG(int green)
        {
            if( green < 0 || green > 255 )
            {
                errMsg = "グラフ　周波数表示緑成分の設定に失敗しました。";
                return false;
            }

            graphFreqG = green;
            return true;
        }
        
        public int GetGraphFreqG()
        {
            return graphFreqG;
        }
        
        public bool SetGraphFreqB(int blue)
        {
            if( blue < 0 || blue > 255 )
            {
                errMsg = "グラフ　周波数表示青成分の設定に失敗しました。";
                return false;
            }

            graphFreqB = blue;
            return true;
        }
        
        public int GetGraphFreqB()
        {
            return graphFreqB;
        }
        
        public bool SetGraphDisR(int red)
        {
            if( red < 0 || red > 255 )
            {
                errMsg = "グラフ　距離表示赤成分の設定に失敗しました。";
                return false;
            }

            graphDisR = red;
            return true;
        }
        
        public int GetGraphDisR()
        {
            return graphDisR;
        }
        
        public bool SetGraphDisG(int green)
        {
            if( green < 0 || green > 255 )
            {
                errMsg = "グラフ　距離表示緑成分の設定に失敗しました。";
                return false;
            }

            graphDisG = green;
            return true;
        }
        
        public int GetGraphDisG()
        {
            return graphDisG;
        }
        
        public bool SetGraphDisB(int blue)
        {
            if( blue < 0 || blue > 255 )
            {
                errMsg = "グラフ　距離表示青成分の設定に失敗しました。";
                return false;
            }

            graphDisB = blue;
            return true;
        }
        
        public int GetGraphDisB()
        {
            return graphDisB;
        }

        public bool SetDisType(int type)
        {
            // Accepts only DISTANCE_DEFAULT (0) and DISTANCE_PARAMETER (1). Any other value sets
            // errMsg and returns false.
            switch( type )
            {
                case DISTANCE_DEFAULT: case DISTANCE_PARAMETER:
                    numDisType = type;
                    break;

                default:
                    errMsg = "距離補正方法の設定に失敗しました。";
                    return false;
            }
            return true;

        }

        public int  GetDisType()
        {
            return numDisType;
        }
       
        /// <summary>
        /// Clamps rather than rejects, so this always returns true and never sets errMsg. The value
        /// is kept within the indexes 0 to DISTANCE_NUM_DEFAULT - 1 of the three-element select
        /// arrays.
        /// </summary>
        public bool SetDefaultListSelect(int type)
        {
            // Worked through: 5 becomes 2 at the first check, -3 becomes 0 at the second, and 1
            // passes both unchanged.
            if (type > DISTANCE_NUM_DEFAULT - 1)
            {
                type = DISTANCE_NUM_DEFAULT - 1;
            }
            if (type < 0)
            {
                type = 0;
            }
            numDefaultListSelect = type;
            return true;
        }

        public int GetDefaultListSelect()
        {
            return numDefaultListSelect;
        }

        public bool SetOffsetCheck(bool check)
        {
            // Any bool is stored. The value is persisted as "True"/"False" text through
            // bool.ToString.
            blOffsetCheck = check;
            return true;
        }

        public bool GetOffsetCheck()
        {
            return blOffsetCheck;
        }
        public bool SetOffsetDistance(int distance)
        {
            // Any integer, including zero or a negative one, is stored without a check.
            numOffsetDistance = distance;
            return true;
        }

        public int GetOffsetDistance()
        {
            return numOffsetDistance;
        }
        
    }
}
