/// <summary>
/// シーンをまたいで渡すデータ
/// </summary>
public class GameDataManager {

	public int _ResultsNo;				// 結果の番号 1~
	public float _Percentage;			// 精神年齢
	public float[] _PercentageFine = new float[3];	// 三つの割合
	public bool _SceneMoveFlg;			// 真っ白で入るかどうか

	/// <summary>
	/// Created lazily at the first access and then reused, so values set in one scene are still
	/// there in the next.
	/// </summary>
	private static GameDataManager myInstance;
	public static GameDataManager Instance{
		get{
			if( myInstance==null ){
				myInstance = new GameDataManager();
			}
			return myInstance;
		}
	}
}
