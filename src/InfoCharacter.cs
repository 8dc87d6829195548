using UnityEngine;
using UnityEngine.UI;
//Чтобы работал UI для текста

public class InfoCharacter : MonoBehaviour
{
	private struct mycharacterinfo
    {
        //Структура для инфы о перса
        public string nameob;//Имя перса
        public int namelock;//закрыт ли перс или нет
        public SkinnedMeshRenderer rend;//Можно ли получить доступ к материалу
    }


    private  mycharacterinfo MyCharac;//Дергаем структуру


    private void Awake()
    {//Метод перед всем запускается
        MyCharac.nameob = transform.gameObject.transform.name;//В переменную записываем текущее имя объекта
        // A missing key makes GetInt return 0, so a character with no saved state counts as
        // locked.
        MyCharac.namelock = PlayerPrefs.GetInt(name);//В переменную записываем состяние перса
        MyCharac.rend = GetComponentInChildren<SkinnedMeshRenderer>();//Можем получить доступ к материалу
    }
    private void Start()
    {//Метод запускается после всех методов под всеми объектами
        // Any value other than 0 counts as unlocked.
        if (MyCharac.namelock == 0)
        {//0 закрыт 1 открыт
            // Reading material gives this renderer its own copy, so the grey tint does not spread
            // to other characters sharing the material.
            MyCharac.rend.material.color = Color.grey;
        }
        else
        {
            MyCharac.rend.material.color = Color.white;
        }
    }
}
