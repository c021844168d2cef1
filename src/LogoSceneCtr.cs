/*
 * Logs on load, waits two seconds, then loads the scene named main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JiangHu
{
    public class LogoSceneCtr : MonoBehaviour
    {
        private void Awake()
        {
            Debug.Log("enter loading");
            Invoke("EnterMain", 2);
        }

        private void EnterMain()
        {
            SceneManager.LoadScene("main");
        }
    }
}
