/*
 * On start, reads the tutorial and touch prompts from the parent's DHPetStoreLoadText and turns
 * literal backslash-n sequences into line breaks in the message.
 */
using UnityEngine;

public class DHPetTutor : MonoBehaviour
{
	public	UISprite		m_Sarah;
	public	UILabel			m_Message;
	public	UILabel			m_Ok;

	private DHPetStoreLoadText m_PetStoreLoadText;


	private void Start()
	{
		m_PetStoreLoadText = transform.parent.GetComponent<DHPetStoreLoadText>();
		m_Message.text = m_PetStoreLoadText.GetList(ePetStore.PET_TUTOR).Replace("\\n", "\n");
		m_Ok.text = m_PetStoreLoadText.GetList(ePetStore.TOUCH_TO_SCREEN);
	}
}
