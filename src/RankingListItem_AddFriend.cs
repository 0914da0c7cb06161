/*
 * List row inviting the player to add friends. Its picture plays animation 0 when signed in with
 * Line and 1 otherwise. The plus button starts Line sign-in, unless a "Loading.Social" flavor
 * exists, or switches the lobby to the Friends state.
 */
using UnityEngine;

public class RankingListItem_AddFriend : UIListItemContainer {
	
	public PackedSprite _profile;

	public override void Start()
	{
		base.Start();
	}
	
	public void SetInfo()
	{
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		if(!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			_profile.PlayAnim(1);
		}
		else
		{
			_profile.PlayAnim(0);
		}
	}

	void OnPlusButtonClicked()
	{
		Logger.Log("OnPlusButtonClicked");
		
		Speaker.instance.Play(SoundTags.Button);
		
		if(!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			Logger.LogWarning("Caramel.instance.controller.lineTicket == null");
			
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
			}
			else
			{
				Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			LobbyControl.instance.SetState(LobbyState.Friends);
		}
	}
}
