/*
 * Character types, where Type_A to Type_F are results 1 to 6, and a base behaviour that destroys
 * every child object.
 */
using UnityEngine;

// キャラの種類 Type_A~Type_F は結果の番号 1~6
public enum EnumCharaType {
	TopScene = 0,
	Type_A = 1,
	Type_B,
	Type_C,
	Type_D,
	Type_E,
	Type_F,
	Nolmal_1,
	Nolmal_2,
	Nolmal_3,
	Nolmal_4,
	Nolmal_5,
}

public class CharaDeclaration : MonoBehaviour {

	// 表示中のオブジェクトを破棄
	protected void ResetObjectView(){
		for( int i = transform.childCount - 1; i >= 0; --i ){
			Destroy(transform.GetChild(i).gameObject);
		}
	}
}
