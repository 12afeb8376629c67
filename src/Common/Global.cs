using UnityEngine;

namespace Common
{
    /// <summary>
    /// Lives in the boot scene beside its AudioSource and is kept across scenes.
    /// </summary>
    public class Global : MonoBehaviour
    {
        public AudioClip[] SeClip;

        static Global instance;

        void Awake()
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public static void PlaySe(int no)
        {
            if (SaveData.bSeOffFlag) return;
            instance.GetComponent<AudioSource>().PlayOneShot(instance.SeClip[no]);
        }
    }
}
