namespace IxreLix.Network
{
	//! キャラクターパラメータに関する定数
	public enum CHARACTER
	{
		//! レベルキャップ
		LEVEL_CAP = 50,
	};
}
