/*
 * Plays the fairy upgrade celebration and then offers close and equip buttons. UpgradeFairy resets
 * the visuals, starts the upgraded fairy's select animation and scales the halo in. The finish
 * step, which shows the title, star, bonus and buttons, runs either when the coroutine sees the
 * select animation end or when the 2-second CheckAnimation fallback fires. CheckAnimation skips
 * the step when the close button is already active. Closing hands control back to the profile
 * popup, and equipping also relays an equip request to the lobby.
 */
using UnityEngine;
using System.Collections.Generic;

public class FairyUpgradePopup : MonoBehaviour
{
	public Sprite _BG;
	public GameObject _halo;	
	public GameObject _closeBtn;
	public GameObject _equipBtn;
	public Fairys _upgradeFairy;
	public Fairys[] _ownFairys;	
	private int _fairyIndex;
	public GlobalSprite _title;
	public GameObject _fairyBonus;
	public Counter _fairyBonusLabel;
	public GameObject _star;

	public void UpgradeFairy(XXP_RENVIMEX_V5_MyFairyInfo info, int upgradeId)
	{		
		// Cancels a fallback still pending from an earlier show, so it cannot fire early during
		// this one.
		if(IsInvoking("CheckAnimation"))
        {
			CancelInvoke("CheckAnimation");
		}

		_fairyIndex = upgradeId;
		
		_halo.SetActive(false);
		_halo.animation.Stop();
		_star.SetActive(false);
		_closeBtn.SetActive(false);
		_equipBtn.SetActive(false);
		_title.gameObject.SetActive(false);
		_fairyBonus.SetActive(false);
		_BG.animation.Play();

		_upgradeFairy.CreateFairy(_fairyIndex, false);
		_upgradeFairy.animation.Stop();
		_upgradeFairy.animation.Play("pet_fiesta_select");
		_fairyBonusLabel.Text = "+" + info.upgradeBlockPoint.ToString();
		Speaker.instance.Play(SoundTags.UpgradeBean_2);
		
		// The halo starts at zero scale and grows to full size; when the grow ends, the second
		// sound and the halo's own animation start.
		_halo.transform.localScale = new Vector3(0f, 0f);
		_halo.SetActive(true);
		AnimateScale.Do(_halo, EZAnimation.ANIM_MODE.To, new Vector3(1f,1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 1.4f, null, delegate (EZAnimation s) {
			Speaker.instance.Play(SoundTags.UpgradeBean);
			_halo.animation.Play();
		});

		Invoke("CheckAnimation", 2.0f);

		StartCoroutine(Stage.TrackPlaying(_upgradeFairy.animation, () =>{
			_star.SetActive(true);
			_title.gameObject.SetActive(true);
			_fairyBonus.SetActive(true);
			_upgradeFairy.PlayArms();
			_upgradeFairy.animation.Play("up n down");
			_closeBtn.SetActive(true);
			_equipBtn.SetActive(true);
		}));		

		// Picks distinct random fairies for the background slots by drawing indexes without
		// replacement. This needs _ownFairys.Length to be no larger than
		// _upgradeFairy._fairys.Length, or a draw from an empty list fails.
		List<int> freeIds = new List<int>();
		for(int i = 0; i < _upgradeFairy._fairys.Length ; i++)
		{
			freeIds.Add(i);
		}

		for(int i = 0; i < _ownFairys.Length ; i++)
		{
			int rnd = Random.Range(0, freeIds.Count);
			_ownFairys[i].CreateFairy(freeIds[rnd], false);						
			_ownFairys[i].animation.Play();
			freeIds.RemoveAt(rnd);
		}

		Speaker.instance.Play(SoundTags.UpgradeBean_1);
		freeIds.Clear();
	}
	
	void CheckAnimation()
	{
		Logger.Log("CheckAnimation");
		if(!_closeBtn.activeSelf)
		{
			_star.SetActive(true);
			_title.gameObject.SetActive(true);
			_fairyBonus.SetActive(true);
			_upgradeFairy.PlayArms();
			_upgradeFairy.animation.Play("up n down");
			_closeBtn.SetActive(true);
			_equipBtn.SetActive(true);
		}
	}

	void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);

		if(IsInvoking("CheckAnimation"))
        {
			CancelInvoke("CheckAnimation");
		}

		_halo.animation.Stop();	
		_halo.SetActive(false);
		_BG.animation.Stop();
		_upgradeFairy.animation.Stop();
		gameObject.transform.parent = LobbyControl.instance._popups;
		gameObject.SetActive(false);
		LobbyControl.instance._profilePopup.ShowBonusScoreEff();
		CheckReward();
	}

	void OnEquipButtonClicked()
	{
		OnCloseButtonClicked();
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_EquipFairyToS), "userNo", (long)Caramel.instance.user._number, "fairyId", (uint)_fairyIndex));	
	}

	/// <summary>
	/// Only fairy ids at or above Fairys.LIMITEDFAIRY_ID lead to a limited-edition reward check.
	/// </summary>
	void CheckReward()
	{
		if(_fairyIndex < Fairys.LIMITEDFAIRY_ID)
			return;

		LobbyControl.instance._profilePopup.CheckLimitedEditionReward(_fairyIndex);
	}
}
