/*
 * Pressing D plays the default clip of every listed Animation, alternating per press between
 * forward from the start and backward from the end; a flag array sized in Start stores each
 * animation's next direction.
 */
using UnityEngine;

public class AnimationTrigger : MonoBehaviour {
	
	public Animation[] animations;

	private bool[] animationTriggered;

	void Start()
	{
		animationTriggered = new bool[animations.Length];
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.D))
		{
			for(int i = 0; i < animations.Length; i++)
			{
				if(!animationTriggered[i])
				{
					animations[i][animations[i].clip.name].normalizedTime = 0f;
					animations[i][animations[i].clip.name].speed = 1f;
					animations[i].Play();
				}
				else
				{
					// Starting at normalized time 1 with speed -1 rewinds the clip to its start.
					animations[i][animations[i].clip.name].normalizedTime = 1f;
					animations[i][animations[i].clip.name].speed = -1f;
					animations[i].Play();
				}

				animationTriggered[i] = !animationTriggered[i];
			}
		}
	}
}
