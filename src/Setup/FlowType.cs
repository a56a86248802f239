namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// StickWriterが対応するFlow一覧
	/// </summary>
	public enum FlowType : int
	{
		/// <summary>不明</summary>
		Unknown = 0x00,
		
		/// <summary>フローA 汎用RenesasFlowV://fa</summary>
		FlowA = 0x01,
		
		/// <summary>フローB ラビットムFlow//fc</summary>
		FlowB = 0x02,

		/// <summary>フローC EL78汎用//fd,0</summary>
		FlowC = 0x03,

		/// <summary>フローD アソビット対応版EL78汎用//fd,2</summary>
		FlowD = 0x04,

		/// <summary>フローE EL-Safety対応 汎用//fe,2</summary>
		FlowE = 0x05,

		/// <summary>フローF EL-Safety対応 アソビットFlow//fe,1</summary>
		FlowF = 0x06,


		/// <summary>フローA モード1 フラッシュイレースおよびフラッシュプログラム禁止対応品</summary>
		Mode1 = 0x11,
		
		/// <summary>フローA モード2 シリアル入出力ポートモードに入るコマンドが送れないように対応品</summary>
		Mode2 = 0x12,
		
		/// <summary>フローA モード3 フラッシュイレースおよびフラッシュプログラム禁止のモード3に対応品</summary>
		Mode3 = 0x13,
		
		/// <summary>フローA PRODUCT1 SecurityID 判別可能汎用品</summary>
		GenericBoot = 0x20,
		
		/// <summary>フローA PRODUCT2 SecurityID 判別不可汎用品</summary>
		GenericBootMode2 = 0x21
	}
}
