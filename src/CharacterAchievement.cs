/*
 * Locks every costume item button when the scene starts, then turns on item buttons each frame
 * from numbered achievement flags stored in PlayerPrefs. Each flag maps to fixed indexes in the
 * five item arrays, and one flag can unlock items in several arrays. Buttons are only ever enabled
 * after Start, so an item stays unlocked until the scene loads again. Lock state is not saved
 * here; it is worked out from the flags each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAchievement : MonoBehaviour {
/// <summary>
/// Each element needs a Button component. Update indexes up to body 12, head 10, wing 11, armor 10
/// and escort 10, so these arrays need at least 13, 11, 12, 11 and 11 entries when those flags are
/// set.
/// </summary>
public GameObject[] bodyItem;
public GameObject[] headItem;
public GameObject[] wingItem;
public GameObject[] armorItem;
public GameObject[] escortItem;
	// Start is called before the first frame update
	void Start() {
		// Every item starts disabled each time the scene loads, and Update re-enables the ones
		// whose flags are set.
		for(int i =0;i<bodyItem.Length;i++){
		bodyItem[i].GetComponent<Button>().interactable = false;
		}
		for(int i =0;i<headItem.Length;i++){
		headItem[i].GetComponent<Button>().interactable = false;
		}
		for(int i =0;i<wingItem.Length;i++){
		wingItem[i].GetComponent<Button>().interactable = false;
		}
		for(int i =0;i<armorItem.Length;i++){
		armorItem[i].GetComponent<Button>().interactable = false;
		}
		for(int i =0;i<escortItem.Length;i++){
		escortItem[i].GetComponent<Button>().interactable = false;
		}

	}

	// Update is called once per frame
	void Update() {
		// Every flag is reread each frame, so a flag set to 1 elsewhere while this scene is open
		// unlocks its items on the next frame. A missing key reads as 0 and leaves the items
		// locked.
		if (PlayerPrefs.GetInt("Achievement1") == 1) {
			bodyItem[0].GetComponent<Button>().interactable = true;
			armorItem[0].GetComponent<Button>().interactable = true;
			escortItem[0].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement2") == 1) {
			headItem[0].GetComponent<Button>().interactable = true;
			wingItem[0].GetComponent<Button>().interactable = true;
		}

		// Indexes climb per array as flags rise: body index 1 belongs to Achievement3, after
		// Achievement1 used index 0.
		if (PlayerPrefs.GetInt("Achievement3") == 1) { //은발 소녀 미로 5회 이상
			bodyItem[1].GetComponent<Button>().interactable = true;
			armorItem[1].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement4") == 1) { //사적 기록
			headItem[1].GetComponent<Button>().interactable = true;
			wingItem[1].GetComponent<Button>().interactable = true; 
		}

		if (PlayerPrefs.GetInt("Achievement5") == 1) { //황궁의 소녀 생존 클리어
			headItem[2].GetComponent<Button>().interactable = true;
			armorItem[2].GetComponent<Button>().interactable = true;
			escortItem[1].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement6") == 1) { //남궁비아 미로 클리어
			bodyItem[2].GetComponent<Button>().interactable = true;
			wingItem[2].GetComponent<Button>().interactable = true;
			escortItem[2].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement7") == 1) { //쿠로미 미로 클리어
			bodyItem[3].GetComponent<Button>().interactable = true;
			wingItem[3].GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefs.GetInt("Achievement8") == 1) { //엑시르 생존 클리어
			headItem[3].GetComponent<Button>().interactable = true;
			armorItem[3].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement9") == 1) { //호두의 오누이 생존 클리어
			escortItem[3].GetComponent<Button>().interactable = true;
		}

		// Only the value 1 unlocks; any other stored number, such as 2, leaves the items locked
		// just like 0.
		if (PlayerPrefs.GetInt("Achievement10") == 1) { //남궁비아 미로 10번 사용 하트 Wing6
			wingItem[4].GetComponent<Button>().interactable = true;
			armorItem[4].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement11") == 1) { //쿼우코 생존 클리어
			bodyItem[4].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement12") == 1) { //진 엑시르 생존 클리어
			headItem[4].GetComponent<Button>().interactable = true;
			escortItem[4].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement13") == 1) { //사도르나크 생존 클리어
			wingItem[5].GetComponent<Button>().interactable = true;
			armorItem[5].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement14") == 1) { //레아즈 생존 클리어
			bodyItem[5].GetComponent<Button>().interactable = true;
			headItem[5].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement15") == 1) { //브루나 생존 클리어
			escortItem[5].GetComponent<Button>().interactable = true;
		}

		// Each check stands alone, so wingItem[6] unlocks from Achievement16 even if every earlier
		// flag is 0.
		if (PlayerPrefs.GetInt("Achievement16") == 1) { //Magma
			wingItem[6].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement17") == 1) { //Sirin
			bodyItem[6].GetComponent<Button>().interactable = true;
			escortItem[6].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement18") == 1) { //Blackrose
			headItem[6].GetComponent<Button>().interactable = true;
			armorItem[6].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement19") == 1) { //Fringi-Gundam
			headItem[7].GetComponent<Button>().interactable = true;
			wingItem[7].GetComponent<Button>().interactable = true;
			escortItem[7].GetComponent<Button>().interactable = true;
		}
		// For example, when Achievement20 is stored as 1, armorItem[7] and bodyItem[7] become
		// clickable, while the other index-7 items follow Achievement19.
		if (PlayerPrefs.GetInt("Achievement20") == 1) { //벨루아 아머 4색 조합 Armor追加, 몸통 8 리본 추가
			armorItem[7].GetComponent<Button>().interactable = true;
			bodyItem[7].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement21") == 1) { //벨루아 1.2만점
			escortItem[8].GetComponent<Button>().interactable = true;
			bodyItem[8].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement22") == 1) { //벨루아 2만점
			headItem[8].GetComponent<Button>().interactable = true;
			wingItem[8].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement23") == 1) {
			armorItem[8].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement24") == 1) { //남궁비아 1.5만점
			bodyItem[9].GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefs.GetInt("Achievement25") == 1) { //치아사메 1.8만점
			escortItem[9].GetComponent<Button>().interactable = true;
			armorItem[9].GetComponent<Button>().interactable = true;
		}
		
		if (PlayerPrefs.GetInt("Achievement26") == 1) { //치아사메 2.0만점
			headItem[9].GetComponent<Button>().interactable = true;
			wingItem[9].GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefs.GetInt("Achievement27") == 1) { //코우키 1.0만점
			armorItem[10].GetComponent<Button>().interactable = true;
			wingItem[10].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement28") == 1) { //코우키 1.2만점
			escortItem[10].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement29") == 1) { //코우키 1.5만점
			bodyItem[10].GetComponent<Button>().interactable = true;
			headItem[10].GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefs.GetInt("Achievement30") == 1) { //이지리스 1.5만점
			wingItem[11].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("Achievement31") == 1) { //벨루아2 1.5만점 몸통 히든 남장 색
			bodyItem[11].GetComponent<Button>().interactable = true;
		}
		
		// This check uses the largest body index, 12.
		if (PlayerPrefs.GetInt("Achievement32") == 1) { //리츠 1.5만점
			bodyItem[12].GetComponent<Button>().interactable = true;
		}



	}
}
