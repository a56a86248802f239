namespace Soldevan.StickWriter.Setup.Renesas.GenericBoot {
    using System;
    
    
    /// <summary>
    ///   ローカル化された文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を再実行するか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PropertyHolderGenericBootMode2 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PropertyHolderGenericBootMode2() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Soldevan.StickWriter.Setup.Renesas.GenericBoot.PropertyHolderGenericBootMode2", typeof(PropertyHolderGenericBootMode2).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対
        ///   する現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   BlankCheckBeforeErase に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BlankCheckBeforeErase {
            get {
                return ResourceManager.GetString("BlankCheckBeforeErase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブランクチェック 類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BlankCheckBeforeErase_Category {
            get {
                return ResourceManager.GetString("BlankCheckBeforeErase.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブランクチェック（Erase） に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BlankCheckBeforeErase_Description {
            get {
                return ResourceManager.GetString("BlankCheckBeforeErase.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チェックサム に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChecksumAfterProgram {
            get {
                return ResourceManager.GetString("ChecksumAfterProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChecksumAfterProgram_Category {
            get {
                return ResourceManager.GetString("ChecksumAfterProgram.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　チェックサム比較（Program：Flash）設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChecksumAfterProgram_Description {
            get {
                return ResourceManager.GetString("ChecksumAfterProgram.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ClearConfigurationAfterErase に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ClearConfigurationAfterErase {
            get {
                return ResourceManager.GetString("ClearConfigurationAfterErase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ClearConfigurationAfterErase_Category {
            get {
                return ResourceManager.GetString("ClearConfigurationAfterErase.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　コンフィグレーションエリアクリア（Erase）設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ClearConfigurationAfterErase_Description {
            get {
                return ResourceManager.GetString("ClearConfigurationAfterErase.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommandOptions_Category {
            get {
                return ResourceManager.GetString("CommandOptions.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CommunicationType に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommunicationType {
            get {
                return ResourceManager.GetString("CommunicationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インタフェース設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommunicationType_Category {
            get {
                return ResourceManager.GetString("CommunicationType.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　通信方式設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommunicationType_Description {
            get {
                return ResourceManager.GetString("CommunicationType.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CustomResetTime に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomResetTime {
            get {
                return ResourceManager.GetString("CustomResetTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インタフェース設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomResetTime_Category {
            get {
                return ResourceManager.GetString("CustomResetTime.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタム　リセット待ち時間測定値 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomResetTime_Description {
            get {
                return ResourceManager.GetString("CustomResetTime.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CustomWaitTime に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomWaitTime {
            get {
                return ResourceManager.GetString("CustomWaitTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インタフェース設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomWaitTime_Category {
            get {
                return ResourceManager.GetString("CustomWaitTime.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　カスタム　ウエイト時間測定値 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CustomWaitTime_Description {
            get {
                return ResourceManager.GetString("CustomWaitTime.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Device に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動作環境 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Device_Category {
            get {
                return ResourceManager.GetString("Device.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　製品型名 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Device_Description {
            get {
                return ResourceManager.GetString("Device.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   誤差範囲 | ErrorRate に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMargin {
            get {
                return ResourceManager.GetString("ErrorMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイマモード設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMargin_Category {
            get {
                return ResourceManager.GetString("ErrorMargin.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　誤差範囲 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMargin_Description {
            get {
                return ResourceManager.GetString("ErrorMargin.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HexFileDataFlash に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileDataFlash {
            get {
                return ResourceManager.GetString("HexFileDataFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイル に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileDataFlash_Category {
            get {
                return ResourceManager.GetString("HexFileDataFlash.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　DataFlash情報 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileDataFlash_Description {
            get {
                return ResourceManager.GetString("HexFileDataFlash.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HexFileProgramFlash に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileProgramFlash {
            get {
                return ResourceManager.GetString("HexFileProgramFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイル に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileProgramFlash_Category {
            get {
                return ResourceManager.GetString("HexFileProgramFlash.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　ProgramFlash情報 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileProgramFlash_Description {
            get {
                return ResourceManager.GetString("HexFileProgramFlash.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HexFileUserFlash に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileUserFlash {
            get {
                return ResourceManager.GetString("HexFileUserFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイル に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileUserFlash_Category {
            get {
                return ResourceManager.GetString("HexFileUserFlash.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　UserFlash情報 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileUserFlash_Description {
            get {
                return ResourceManager.GetString("HexFileUserFlash.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フラッシュロック に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBit_Category {
            get {
                return ResourceManager.GetString("LockBit.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LockBitBlock に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitBlock {
            get {
                return ResourceManager.GetString("LockBitBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フラッシュロックオプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitBlock_Category {
            get {
                return ResourceManager.GetString("LockBitBlock.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　ロックブロック設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitBlock_Description {
            get {
                return ResourceManager.GetString("LockBitBlock.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LockBitFlagSetAfterProgram に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitFlagSetAfterProgram {
            get {
                return ResourceManager.GetString("LockBitFlagSetAfterProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitFlagSetAfterProgram_Category {
            get {
                return ResourceManager.GetString("LockBitFlagSetAfterProgram.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　レコード毎のフラッシュロック設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LockBitFlagSetAfterProgram_Description {
            get {
                return ResourceManager.GetString("LockBitFlagSetAfterProgram.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LogRecord に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LogRecord {
            get {
                return ResourceManager.GetString("LogRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログオプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LogRecord_Category {
            get {
                return ResourceManager.GetString("LogRecord.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　ログの保存形式 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string LogRecord_Description {
            get {
                return ResourceManager.GetString("LogRecord.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MDE に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mde {
            get {
                return ResourceManager.GetString("Mde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スペシャルモード のカテゴリを検索します。
        /// </summary>
        internal static string Mde_Category {
            get {
                return ResourceManager.GetString("Mde.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MDE の説明を検索します。
        /// </summary>
        internal static string Mde_Description {
            get {
                return ResourceManager.GetString("Mde.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MOD に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mod {
            get {
                return ResourceManager.GetString("Mod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   特殊モード のカテゴリを検索します。
        /// </summary>
        internal static string Mod_Category {
            get {
                return ResourceManager.GetString("Mod.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MOD の説明を検索します。
        /// </summary>
        internal static string Mod_Description {
            get {
                return ResourceManager.GetString("Mod.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MultipleRateCpu に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MultipleRateCpu {
            get {
                return ResourceManager.GetString("MultipleRateCpu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理速度設定 のカテゴリを検索します。
        /// </summary>
        internal static string MultipleRateCpu_Category {
            get {
                return ResourceManager.GetString("MultipleRateCpu.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　CPU逓倍定数 の説明を検索します。
        /// </summary>
        internal static string MultipleRateCpu_Description {
            get {
                return ResourceManager.GetString("MultipleRateCpu.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MultipleRatePeripheral に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MultipleRatePeripheral {
            get {
                return ResourceManager.GetString("MultipleRatePeripheral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理速度設定 のカテゴリを検索します。
        /// </summary>
        internal static string MultipleRatePeripheral_Category {
            get {
                return ResourceManager.GetString("MultipleRatePeripheral.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　周辺クロック逓倍定数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MultipleRatePeripheral_Description {
            get {
                return ResourceManager.GetString("MultipleRatePeripheral.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFS に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ofs {
            get {
                return ResourceManager.GetString("Ofs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   option setting memory に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ofs_Category {
            get {
                return ResourceManager.GetString("Ofs.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFS Byte に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ofs_Description {
            get {
                return ResourceManager.GetString("Ofs.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationMode Command Option　に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationMode_Category {
            get {
                return ResourceManager.GetString("OperationMode.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationModeDataArea に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeDataArea {
            get {
                return ResourceManager.GetString("OperationModeDataArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationMode Command Option に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeDataArea_Categori {
            get {
                return ResourceManager.GetString("OperationModeDataArea.Categori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Data Area の動作条件です に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeDataArea_Description {
            get {
                return ResourceManager.GetString("OperationModeDataArea.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationModeParameterArea に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeParameterArea {
            get {
                return ResourceManager.GetString("OperationModeParameterArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationMode Command Option に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeParameterArea_Categori {
            get {
                return ResourceManager.GetString("OperationModeParameterArea.Categori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   公開鍵方式認証（ライタ側秘密鍵を使用する場合）用設定ファイル に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeParameterArea_Description {
            get {
                return ResourceManager.GetString("OperationModeParameterArea.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationModeUserArea に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeUserArea {
            get {
                return ResourceManager.GetString("OperationModeUserArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OperationMode Command Option に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeUserArea_Categori {
            get {
                return ResourceManager.GetString("OperationModeUserArea.Categori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   User Area の動作条件です に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OperationModeUserArea_Description {
            get {
                return ResourceManager.GetString("OperationModeUserArea.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OptionSettingMemory_Category {
            get {
                return ResourceManager.GetString("OptionSettingMemory.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OSIS に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Osis {
            get {
                return ResourceManager.GetString("Osis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OSIS環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Osis_Category {
            get {
                return ResourceManager.GetString("Osis.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　OSIS環境設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Osis_Description {
            get {
                return ResourceManager.GetString("Osis.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ParameterFileName に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterFileName {
            get {
                return ResourceManager.GetString("ParameterFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基本設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterFileName_Category {
            get {
                return ResourceManager.GetString("ParameterFileName.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　公開鍵方式認証（ライタ側秘密鍵を使用する場合）用設定ファイルのファイル形式指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterFileName_Description {
            get {
                return ResourceManager.GetString("ParameterFileName.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プログラムフィル に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgramFill {
            get {
                return ResourceManager.GetString("ProgramFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgramFill_Category {
            get {
                return ResourceManager.GetString("ProgramFill.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　プログラムフィル設定（Progrma：Flash、Data：Flash） に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgramFill_Description {
            get {
                return ResourceManager.GetString("ProgramFill.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ベリファイ に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReadVerifyAfterProgram {
            get {
                return ResourceManager.GetString("ReadVerifyAfterProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReadVerifyAfterProgram_Category {
            get {
                return ResourceManager.GetString("ReadVerifyAfterProgram.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　リードベリファイ（Program：Flash）設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReadVerifyAfterProgram_Description {
            get {
                return ResourceManager.GetString("ReadVerifyAfterProgram.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ROMCode に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ROMCode {
            get {
                return ResourceManager.GetString("ROMCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFS Byte に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ROMCode_Category {
            get {
                return ResourceManager.GetString("ROMCode.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　ROMコード に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ROMCode_Description {
            get {
                return ResourceManager.GetString("ROMCode.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティ に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityAfterProgram {
            get {
                return ResourceManager.GetString("SecurityAfterProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作動作オプション に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityAfterProgram_Category {
            get {
                return ResourceManager.GetString("SecurityAfterProgram.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　フラッシュセキュリティ（Program：Flash）設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityAfterProgram_Description {
            get {
                return ResourceManager.GetString("SecurityAfterProgram.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティID 上値 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDHigh {
            get {
                return ResourceManager.GetString("SecurityIDHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティID に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDHigh_Category {
            get {
                return ResourceManager.GetString("SecurityIDHigh.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　32桁の16進数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDHigh_Description {
            get {
                return ResourceManager.GetString("SecurityIDHigh.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティID 下値 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDLow {
            get {
                return ResourceManager.GetString("SecurityIDLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティID に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDLow_Category {
            get {
                return ResourceManager.GetString("SecurityIDLow.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　32桁の16進数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDLow_Description {
            get {
                return ResourceManager.GetString("SecurityIDLow.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再試行回数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDRetry {
            get {
                return ResourceManager.GetString("SecurityIDRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティ設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDRetry_Category {
            get {
                return ResourceManager.GetString("SecurityIDRetry.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　管理者セキュリティID認証の再試行回数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityIDRetry_Description {
            get {
                return ResourceManager.GetString("SecurityIDRetry.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セキュリティ に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecuritySettings_Category {
            get {
                return ResourceManager.GetString("SecuritySettings.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SettingFileName に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingFileName {
            get {
                return ResourceManager.GetString("SettingFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基本設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingFileName_Category {
            get {
                return ResourceManager.GetString("SettingFileName.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　セッティングファイルのファイル形式指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingFileName_Description {
            get {
                return ResourceManager.GetString("SettingFileName.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPCC に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Spcc {
            get {
                return ResourceManager.GetString("Spcc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPCC書込環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Spcc_Category {
            get {
                return ResourceManager.GetString("Spcc.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　SPCC書込環境設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Spcc_Description {
            get {
                return ResourceManager.GetString("Spcc.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPCCSPE に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpccSpe {
            get {
                return ResourceManager.GetString("SpccSpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPCC書込環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpccSpe_Category {
            get {
                return ResourceManager.GetString("SpccSpe.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　SPCC書込環境設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpccSpe_Description {
            get {
                return ResourceManager.GetString("SpccSpe.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Speed に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動作環境 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speed_Category {
            get {
                return ResourceManager.GetString("Speed.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　動作速度周波数 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Speed_Description {
            get {
                return ResourceManager.GetString("Speed.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StandAloneModeType に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string StandAloneModeType {
            get {
                return ResourceManager.GetString("StandAloneModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インタフェース設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string StandAloneModeType_Category {
            get {
                return ResourceManager.GetString("StandAloneModeType.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　スタンドアローンモード設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string StandAloneModeType_Description {
            get {
                return ResourceManager.GetString("StandAloneModeType.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SupplyClock に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SupplyClock {
            get {
                return ResourceManager.GetString("SupplyClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   条件必要環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SupplyClock_Category {
            get {
                return ResourceManager.GetString("SupplyClock.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　ライタ側提供クロック に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SupplyClock_Description {
            get {
                return ResourceManager.GetString("SupplyClock.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ライタ側提供発生器環境指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SupplyOscllatorProperty_Category {
            get {
                return ResourceManager.GetString("SupplyOscllatorProperty.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TargetDevice に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetDevice {
            get {
                return ResourceManager.GetString("TargetDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動作環境 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetDevice_Category {
            get {
                return ResourceManager.GetString("TargetDevice.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　機種 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetDevice_Description {
            get {
                return ResourceManager.GetString("TargetDevice.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TargetVoltageRange に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetVoltageRange {
            get {
                return ResourceManager.GetString("TargetVoltageRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基本設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetVoltageRange_Category {
            get {
                return ResourceManager.GetString("TargetVoltageRange.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　動作電圧範囲 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetVoltageRange_Description {
            get {
                return ResourceManager.GetString("TargetVoltageRange.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tmef に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Tmef {
            get {
                return ResourceManager.GetString("Tmef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動作タイミング規格 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Tmef_Category {
            get {
                return ResourceManager.GetString("Tmef.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　TMEFファイル指定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Tmef_Description {
            get {
                return ResourceManager.GetString("Tmef.Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VolTageType に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VolTageType {
            get {
                return ResourceManager.GetString("VolTageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基本設定 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VolTageType_Category {
            get {
                return ResourceManager.GetString("VolTageType.Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　電圧種別 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VolTageType_Description {
            get {
                return ResourceManager.GetString("VolTageType.Description", resourceCulture);
            }
        }
    }
}
