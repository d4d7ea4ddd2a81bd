using UnityEngine;

/// <summary>
/// Error popup: shows the server's message; Retry closes it and runs the action that failed again.
/// </summary>
public class ErrorScreenHandler : MonoBehaviour
{
	[SerializeField] private TextMesh Message;

	private System.Action retryAction;

	public void ShowErrorScreen(string message, System.Action onRetry)
	{
		this.retryAction = onRetry;
		Message.text = Constants.ResolveTextSize(message, 50);
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
	}

	private void OnRetryPressed()
	{
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0, () => this.retryAction());
	}
}
