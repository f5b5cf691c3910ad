/*
 * Loads the scene named TitleLoading through the scene manager, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine.SceneManagement;

public class GameRestart : ActionTask
{
	protected override void OnExecute()
	{
        SceneManager.LoadScene("TitleLoading");
        EndAction(true);
	}
}
