/*
 * Runs the title screen. It hides the loader and the how-to-play image, plays background music,
 * and toggles the image on request. startGame hides the start buttons and loads the game scene
 * asynchronously, filling the loader image with the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomePage : MonoBehaviour
{
    public AudioClip bgMusic;
    public AudioClip clickSound;

    public Image howToPlayImage;
    private bool isOpenHowToPlay;

    private GameObject loader;
    // Start is called before the first frame update
    void Start()
    {
        // The loader must be active when the scene starts, because FindGameObjectWithTag only
        // returns active objects; it is hidden right after being found.
        loader = GameObject.FindGameObjectWithTag("Loader");
        loader.SetActive(false);
        howToPlayImage.gameObject.SetActive(false);

        // background music
        AudioSource.PlayClipAtPoint(bgMusic, Camera.main.transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startGame()
    {
        AudioSource.PlayClipAtPoint(clickSound, Camera.main.transform.position);

        // Hiding every StartGame-tagged object keeps the load from being started twice.
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("StartGame");
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(false);
        }

        StartCoroutine(LoadLevelWithProgress("GameScene"));
    }

    IEnumerator LoadLevelWithProgress(string levelName)
    {
        AsyncOperation operation = Application.LoadLevelAsync(levelName);
        loader.SetActive(true);

        while (!operation.isDone)
        {
            loader.GetComponent<Image>().fillAmount = operation.progress;
            // The fill updates about every 0.1 seconds, plus one extra frame, until the scene
            // finishes loading.
            yield return new WaitForSeconds(0.1f);
            yield return null;
        }
    }

    public void howToPlay()
    {
        howToPlayImage.gameObject.SetActive(!isOpenHowToPlay);
        // The flag tracks whether the image is currently shown, so each call flips it.
        isOpenHowToPlay = !isOpenHowToPlay;
    }
}
