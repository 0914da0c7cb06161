/*
 * A three-column slot machine screen that asks the lobby server for a gacha result, plays a reel
 * animation that lands on that result, and then shows a result popup. Pressing spin sends the
 * request and locks the button; when the server answers, SpinSlots turns the reward type into one
 * frame index per column and starts the drop chains. Each Column keeps its idle sprites in a
 * linked list and the sprites in flight in busyList, and `spinning` is true while any busyList is
 * non-empty. When a column's chain runs past its duration, SettleSlot drops one sprite onto the
 * pay line; after the last settle the lights stop, fragments pop, input locks for two seconds and
 * the popup opens. The button comes back after the popup, or after the timeout if nothing is
 * spinning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 슬롯머신
/// </summary>
public class SlotMachine : CaramelBehaviour
{
	/// <summary>
	/// Number of columns. Each column separately gets three sprite instances in Start.
	/// </summary>
	const int capacity = 3;
	/// <summary>
	/// Delay used by LockSpinButton when it schedules _ResetSpinButtonState.
	/// </summary>
	const float WAIT_FOR_RESPONSE = 5f;	// 서버에 5초내에 결과가 오지 않으면 다시 신청가능하도록

	/// <summary>
	/// Chain length for column 0. Column i runs spinDuration + i * 0.5, so the columns run 0.6, 1.1
	/// and 1.6 seconds of accumulated drop time and stop left to right.
	/// </summary>
	const float spinDuration = 0.6f;
	/// <summary>
	/// Length of one drop animation, passed on as `tick`. Each finished drop adds this to the
	/// chain's elapsed time.
	/// </summary>
	const float startDuration = 0.3f;
	const float endDuration = 0.3f;

	public Transform _slot;
	public PackedSprite _gatchaItem;
	public PackedSprite []_fragments;
	public UIButton _spinButton;
	public PackedSprite _topStars;

	public Transform _halo;
	public PackedSprite []_haloBeams;

	public Sprite []_lightballs;
	public Material _blurMaterial;

	public SpriteText _coinLabel;
	public DailyBonusResult _resultPopup;
	public SpriteText _coin;
	
	//기본 도달위치
	public Vector3 []_positions = new Vector3[] 
	{
		new Vector3 (-148, 238, -2), new Vector3(-6, 238, -2), new Vector3(136, 238, -2)
	};
	/// <summary>
	/// End of a drop for each column. Start caches the distance from _positions[0] to here as
	/// _totalDist, which is 472 with the default values (238 to -234).
	/// </summary>
	public Vector3[] _destPositions = new Vector3[]
	{
		new Vector3(-148, -234, -2), new Vector3(-6, -234, -2), new Vector3(136, -234, -2)
	};

	/// <summary>
	/// Pay-line spot where the final sprite of each column comes to rest. PopFragments places the
	/// fragments 6 units nearer in z.
	/// </summary>
	public Vector3[] _settlePositions = new Vector3[]
	{
		new Vector3(-142, 25, -2), new Vector3(0, 25, -2), new Vector3(142, 25, -2)
	};
	
	public List<Column> _columns;
	private float _totalDist;
	/// <summary>
	/// Maps a reward type to the frame each column shows when it settles. Every entry here shows
	/// the same frame in all three columns.
	/// </summary>
	SortedList<GachaRewardType_V2, int[]> _scenario;

	GachaRewardType_V2 _result;

	/// <summary>
	/// Replaced by the `result` setter. If it is null or shorter than a column index, SettleSlot
	/// shows a random frame for that column.
	/// </summary>
	public int []_slotAlignment;

	Action _completed;	// Notified SlotMachine is closed

	/// <summary>
	/// _result is written directly here, not through the property, so _slotAlignment is not touched
	/// until the first SpinSlots call.
	/// </summary>
	public SlotMachine()
	{
		_scenario = new SortedList<GachaRewardType_V2, int[]>();
		_scenario.Add(GachaRewardType_V2.GT_V2_ITEM_COLORPANG, new int[] { 0, 0, 0 });
		_scenario.Add(GachaRewardType_V2.GT_V2_ITEM_TIMEPLUS, new int[] { 1, 1, 1 });
		_scenario.Add(GachaRewardType_V2.GT_V2_ITEM_ALLSHOT, new int[] { 2, 2, 2 });
		_scenario.Add(GachaRewardType_V2.GT_V2_ITEM_SPECIALFEVER, new int[] { 3, 3, 3 });
		_scenario.Add(GachaRewardType_V2.GT_V2_COIN_10, new int[] { 4, 4, 4 });
		_scenario.Add(GachaRewardType_V2.GT_V2_COIN_50, new int[] { 5, 5, 5 });
		_scenario.Add(GachaRewardType_V2.GT_V2_COIN_200, new int[] { 6, 6, 6 });
		_scenario.Add(GachaRewardType_V2.GT_V2_ITEM_SUPERCHANGE, new int[] { 7, 7, 7 });

		_result = GachaRewardType_V2.GT_V2_ITEM_COLORPANG;
	}

	#region mono
	void Start()
	{
		// The viewport is adjusted only when no root object named Bootstrap exists.
		if (!GameObject.Find ("/Bootstrap")) {
			Stage.AdjustViewPortSize ();
		}
		// 알아보기 쉽도록 캐쉬
		_totalDist = Vector2.Distance(_positions[0], _destPositions[0]);
		// When no beams are assigned, every PackedSprite under the halo is used.
		if(_haloBeams == null || _haloBeams.Length == 0) {
			_haloBeams = _halo.GetComponentsInChildren<PackedSprite>();
		}
		_columns = new List<Column>(capacity);
		// All three sprites of a column start stacked at the column's start position, parented to
		// _slot.
		for(int i=0; i<capacity; i++) {
			Column column = new Column();
			for(int j=0; j<3; j++) {
				var item = Instantiate(_gatchaItem) as PackedSprite;
				item.transform.parent = _slot;
				item.transform.localPosition = _positions[i];
				column.AddLast(item);
			}
			_columns.Add(column);
		}
	}
	void OnDestroy()
	{
		// The lightball offset lives on a shared material, so the toggle left by _BlinkLightballs
		// is reset to zero here.
		if(_lightballs.Length > 0 && _lightballs[0])	{
			var material = _lightballs[0].renderer.sharedMaterial;
			material.SetTextureOffset ("_MainTex", Vector2.zero);
		}
	}

	void OnCloseButtonClicked()
	{
		Logger.Log ("OnCloseButtonClicked");
		// Closing is ignored while any column is spinning. The completion callback fires at most
		// once because it is cleared after the call.
		if (!spinning) {		
			LobbyControl.instance.SetState(LobbyState.Main);
			if(_completed != null) {
				_completed();
				_completed = null;
			}
		}
	}

	void OnInfoButtonClicked()
	{
		// The info popup is re-parented under this machine so it shows with it.
		Transform info = LobbyControl.instance._popups.Find("GachaInfoPopup");
		if (info) {
			info.parent = transform;
			info.gameObject.SetActive(true);
			Speaker.instance.Play(SoundTags.PopupOpen);
		}
	}

	void OnDisable()
	{
		// UnlockSpinButton still leaves the button disabled if a column is busy, because
		// _ResetSpinButtonState checks `spinning`.
		if (Speaker.instance && Speaker.instance.isPlaying (SoundTags.Spining)) {
			Speaker.instance.StopLoop (SoundTags.Spining);
		}
		UnlockSpinButton ();
	}

	void OnSpinButtonClicked()
	{
		if (!spinning) {
			// Without a joined lobby it only retries the connection and returns, so the button is
			// not locked.
			if(CaramelBehaviour.caramel.joinedLobby == null)
			{
				CaramelBehaviour.RetryConnect ();
				return;
			}
			// A new request is sent only if none is pending, but the button is locked either way.
			if(!HasPendingMessage(typeof(XXP_LINEDASH_GachaToS)))
			{
				LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_GachaToS),
				                       "userNo", (long)caramel.user._number));
			}
			LockSpinButton ();
			Logger.LogWarning ("Send Spin");
			Speaker.instance.Play(SoundTags.SpinBtn);
		}
	}

	// 세개의 슬롯이 돌기전에 버튼을 잠궈야 한다 
	void LockSpinButton()
	{
		// Any earlier reset timer is cancelled first, so only one reset is ever pending.
		_coin.Text = LobbyControl.instance.coins.ToString ();
		_spinButton.controlIsEnabled = false;
		if(IsInvoking("_ResetSpinButtonState"))	{
			CancelInvoke ("_ResetSpinButtonState");
		}
		Invoke ("_ResetSpinButtonState", WAIT_FOR_RESPONSE);
	}
	// 슬롯이 모두 돌고 결과가 팝업된 다음 실행된다 
	void UnlockSpinButton()
	{
		// Already enabled: nothing to cancel or reset.
		if(_spinButton.controlIsEnabled) {
			return;
		}
		if(IsInvoking("_ResetSpinButtonState")) {
			CancelInvoke("_ResetSpinButtonState");
		}
		// 기다리지 말고 버튼 기능이 들어오자마자 바로 실행되도록 한다 
		_ResetSpinButtonState();
	}
	// 서버에 답변이 오지 않아도 비활성화 5초 후에는 버튼 활성화 시킨다 
	void _ResetSpinButtonState()
	{
		// Skipped while spinning. In that case the button is re-enabled through PopupResult after
		// the reels stop.
		if (spinning) {
			// 하지만 슬롯이 돌고 있으면 작업을 하지 않는다 
			return;
		} else {
			_spinButton.controlIsEnabled = true;
		}
	}

	/// <summary>
	/// Slots the reel.
	/// </summary>
	/// <param name="resultType">Result type.</param>
	public void SpinSlots(int resultType)
	{
		// 총비 개수를 갱신해준다
		_coin.Text = LobbyControl.instance.coins.ToString ();
		// Assigned through the property so _slotAlignment follows the reward. A type missing from
		// _scenario keeps the previous alignment.
		result = (GachaRewardType_V2)resultType;
		if(_blurMaterial.HasProperty ("Depth")) {
			_blurMaterial.SetFloat ("Depth", 3);
		}
		_SpinSlots ();
		Speaker.instance.PlayLoop (SoundTags.Spining);
	}

	void _SpinSlots()
	{
		BlinkLightballs ();
		foreach(var column in _columns)
		{
			// Same gathering as Column.Wind: sprites left in flight from an earlier spin go back
			// to the idle list before a new spin starts.
			if(column.busyList.Count > 0)
			{
				// 슬롯녀석들 주워 모으기 
				foreach(var item in column.busyList) {
					var found = column.Find(item);
					if(found == null) {
						column.AddLast (item);
					}
				}
				column.busyList.Clear();
			}
		}
		
		// All three chains start in the same frame. Only their durations differ.
		SpinSingleSlotChain (0);
		SpinSingleSlotChain (1);
		SpinSingleSlotChain (2);
	}

	void SpinSingleSlotChain(int i)
	{
		var column = _columns [i];
		foreach(var item in column) 
		{
			// All sprites snap back to the column's start position.
			item.transform.localPosition = _positions[i];
		}
		float duration = spinDuration + i * 0.5f;
		// One coroutine per sprite. Each waits for spacing before taking the first idle sprite, so
		// a column has up to three sprites falling at once.
		StartCoroutine(SpinSingleItem (i, startDuration, duration));
		StartCoroutine(SpinSingleItem (i, startDuration, duration));
		StartCoroutine(SpinSingleItem (i, startDuration, duration));
	}

	// 내려가고 있는 요소 중에 마지막 요소가 욺직인 거리의 1/3 위치에 도착했으면 true를 리턴
	bool HasEnoughDistance(int i)
	{
		Column column = _columns [i];
		// An empty column reports false. A column with nothing in flight reports true, so the
		// first coroutine launches at once.
		if (column.Count == 0) {
			return false;
		}
		PackedSprite last = column.First.Value;
		if (column.busyList.Count == 0) {
			return true;
		}
		PackedSprite busy = column.busyList.Last.Value;
		// Compares the next idle sprite, still at the start, with the most recently launched one.
		// With the default positions the next launch waits until that gap passes about 157 units
		// (472 × 0.333).
		float destDist = Vector2.Distance ((Vector2)last.transform.localPosition, (Vector2)busy.transform.localPosition);
		return _totalDist * 0.333f < destDist;
	}

	/// <summary>
	/// Runs one drop. It moves the first idle sprite to busyList, gives it and its "count" child
	/// the same random frame, and animates it toward _destPositions over `tick`. When the animation
	/// finishes, the sprite returns to the idle list at the start position. The chain then either
	/// starts another drop with elapsed + tick, or settles the column once nothing is in flight.
	/// </summary>
	IEnumerator SpinSingleItem(int i, float tick, float duration, float elapsed = 0)
	{
		Column column = _columns [i];
		if(column.Count == 0) {
			Logger.LogWarning ("item is empty");
			yield break;
		}
		float started = Time.time;
		// 이전 아이템과의 간격이 1/3 이상이어야 한다
		// 이 코드 없이는 슬롯의 간격이 벌어진다 
		while(!HasEnoughDistance(i) && Time.time - started < 1) {
			yield return null;
		}
		PackedSprite item = column.First.Value;
		column.RemoveFirst ();
		column.busyList.AddLast (item);
		int nRand = UnityEngine.Random.Range(0, item.animations.Length);
		item.PlayAnim (nRand);
		PackedSprite count = item.transform.FindChild ("count").GetComponent<PackedSprite> ();
		count.PlayAnim (nRand);
		AnimatePosition.Do(item.gameObject,
		                   EZAnimation.ANIM_MODE.By,
		                   _positions[i],
		                   								           // 맨 마지막 줄에서 destination까지 도달함  
		                   _destPositions[i],
		                   EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticInOut),
		                   tick, 0,
		                   null, 
		                   delegate(EZAnimation anim) 
		                   {	
								item.transform.localPosition = _positions[i];
			                   	column.busyList.Remove(item);
			                   	column.AddLast(item);
			                   	// Worked example for column 0 (duration 0.6, tick 0.3): drops run
			                   	// at elapsed 0, 0.3 and 0.6. At 0.6 the test fails and the chain
			                   	// stops.
			                   	if(duration > elapsed)
			                   	{
				                   	StartCoroutine(SpinSingleItem(i,  tick, duration, elapsed + tick));	
			                   	}
			                   	else 
			                   	{
			                   		// Settles only when no sprite of this column is still in
			                   		// flight.
			                   		if(column.busyList.Count == 0)
				                   	{
				                   		SettleSlot(i, tick);		// 정선 위치로 가져다 놓기 
				                   	}
			                   	}
						   });
	}

	internal GachaRewardType_V2 result 
	{
		get {
			return _result;
		}
		set	{
			_result = value;
			int []alignment;
			// Unknown reward types leave _slotAlignment unchanged.
			if(_scenario.TryGetValue(value, out alignment)) {
				_slotAlignment = alignment;
			}
		}
	}

	//     슬롯을 무작위로 정렬한다
	int []RandomizeHole(int []slots)
	{
		//인덱스 리스트의 복사본 만들기
		List<int> randList = new List<int> ();
		// Pool of frame indices that leaves out 1. Each -1 entry in `slots` draws from this pool,
		// other entries are copied as they are.
		randList.Add (0);
		randList.Add (2);
		randList.Add (3);
		randList.Add (4);
		randList.Add (5);
		randList.Add (6);
		randList.Add (7);

		//슬롯 정보 보고 랜덤 돌리기
		List<int> research = new List<int> (slots.Length);
		for(int i=0; i<slots.Length; i++)
		{
			//계산
			if(slots[i] == -1)
			{
				// A drawn value is removed from the pool, so no two -1 entries get the same frame.
				// For example {-1, 4, -1} could become {6, 4, 0}.
				int rand = UnityEngine.Random.Range(0,randList.Count);
				research.Add(randList[rand]);
				//뽑힌건 삭제
				randList.RemoveAt(rand);
			}
			//그렇지 않다면 그냥 값 복사
			else
			{
				research.Add(slots[i]);
			}
		}

		//셔플해주기
		int index1 = UnityEngine.Random.Range(0,research.Count);
		int index2 = UnityEngine.Random.Range (0, research.Count);
		if(index1 != index2)
		{
			int swap = research[index1];
			research[index1] = research[index2];
			research[index2] = swap;
		}

		return research.ToArray ();
	}

	void SettleSlot(int i, float duration)
	{
		var column = _columns [i];
		if (column.Count == 0) {
			Logger.LogWarning("item is empty");
			return;
		}
		// Same hand-off as a drop: the first idle sprite goes to busyList while it moves to the
		// pay line.
		PackedSprite item = column.First.Value;
		column.RemoveFirst ();
		column.busyList.AddLast (item);
		// If there is no alignment entry for this column, the settled sprite shows a random frame.
		if (_slotAlignment == null || _slotAlignment.Length <= i) {
			int nRand = UnityEngine.Random.Range(0, item.animations.Length);
			item.PlayAnim (nRand);
			PackedSprite count = item.transform.FindChild ("count").GetComponent<PackedSprite> ();
			count.PlayAnim (nRand); 
		} else {
			// 저 정해져있는 값으로 바꿔 놓는다

			int x = _slotAlignment[i];
			Logger.LogWarning("x = " + x);
			item.PlayAnim (x);
			PackedSprite count = item.transform.FindChild ("count").GetComponent<PackedSprite> ();
			count.PlayAnim (x);
		}
		// 슬롯 위치로 가져다 놓는다 
		item.renderer.sharedMaterial.SetFloat("Depth", 0);
		AnimatePosition.Do(item.gameObject,
		                   EZAnimation.ANIM_MODE.By,
		                   _positions[i],
		                   _settlePositions[i],
		                   EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring),
		                   duration, 0,
		                   null, 
		                   delegate(EZAnimation anim) 
		                   {
			                   	column.busyList.Remove(item);
			                   	column.AddLast(item);
								Speaker.instance.Play(SoundTags.SpinStop);
			                   	// `spinning` is false only once every column's busyList is empty,
			                   	// so only the last column to settle stops the lights and pops the
			                   	// fragments.
			                   	if(!spinning) {
				                   	StopBlinkLightballs();
				                   	PopFragments ();		// 활성화되는 시간이 다르면 위반되므로 마지막에 하는 게 좋다
			                   	}
		                   });
	}

	/// <summary>
	/// Pops the fragments.
	/// </summary>
	void PopFragments()
	{
		// 팝시키고 초당 적당한 회전값을 줘서 날아가도록 한다 
		Speaker.instance.StopLoop (SoundTags.Spining);
		// Runs over _settlePositions, so _fragments needs at least three entries.
		for(int i=0; i<_settlePositions.Length; i++) {
			PackedSprite sprite = _fragments[i];
			sprite.transform.parent = _slot;
			if(!sprite.gameObject.activeSelf) {
				sprite.gameObject.SetActive(true);
			}
			if(sprite.IsHidden()) {
				sprite.Hide(false);
			}
			Vector3 pos = _settlePositions [i];
			pos.z -= 6;
			sprite.transform.localPosition = pos;
			sprite.PlayAnim (0);
			// When the pop animation ends the fragment is hidden, but its GameObject stays active.
			sprite.SetAnimCompleteDelegate (delegate(SpriteBase s) {
				sprite.Hide(true);
				sprite.gameObject.SetActive(true);
			});
		}
		// 애니메이션 2초 동안은 대기 한다
		UIManager.instance.LockInput ();
		// 터치 했을 때 팝업이 바로 열리지 않도록 delay 준다
		// 이펙트도 있으나 힘들어서 시간으로 조절
		Invoke ("PopupResult", 2);
	}

	/// <summary>
	/// Invoked two seconds after PopFragments. It releases the input lock, re-enables the button
	/// and shows the popup for _result.
	/// </summary>
	void PopupResult()
	{
		Logger.LogWarning ("popup result");
		UIManager.instance.UnlockInput ();
		UnlockSpinButton ();
		if (_resultPopup) {
			_resultPopup.gameObject.SetActive (true);
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3 (0, 0, -10f);
			_resultPopup.SetType ((int)_result);
			
		}
	}

	/// <summary>
	/// Idle sprites in launch order, where First is the next to drop. busyList holds the sprites
	/// currently animating.
	/// </summary>
	[SerializeField]
	public class Column : LinkedList<PackedSprite>
	{
		public LinkedList<PackedSprite> busyList = new LinkedList<PackedSprite>();

		/// <summary>
		/// Sprites in flight that are not already in the idle list are appended to its end, then
		/// busyList is emptied.
		/// </summary>
		public void Wind() 
		{
			// 슬롯녀석들 주워 모으기 
			foreach(var item in busyList) {
				var found = Find(item);
				if(found == null) {
					AddLast (item);
				}
			}
			busyList.Clear();
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SlotMachine"/> is spinning.
	/// </summary>
	/// <value>
	/// 	<c>true</c> if spinning; otherwise, <c>false</c>.
	/// </value>
	public bool spinning 
	{
		get {
			// True as soon as any column has a sprite in flight.
			foreach(var column in _columns) {
				if(column.busyList.Count > 0) {
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SlotMachine"/> is blinking.
	/// </summary>
	/// <value>
	/// 	<c>true</c> if blinking; otherwise, <c>false</c>.
	/// </value>
	public bool blinking 
	{ 
		get {
			// True while the repeating _BlinkLightballs invoke is scheduled.
			return IsInvoking ("_BlinkLightballs");
		}
	}

	void BlinkLightballs()
	{
		// Starts at once and toggles every half second until StopBlinkLightballs.
		InvokeRepeating ("_BlinkLightballs", 0, 0.5f);

		if (!_topStars.gameObject.activeSelf) {
			_topStars.gameObject.SetActive(true);
		}
		if(_topStars.IsHidden()) {
			_topStars.Hide(false);
		}
		foreach(var lightball in _lightballs) {
			if(lightball.IsHidden()) {
				lightball.Hide (false);
			}
		}
		_topStars.PlayAnim (0);
		foreach (var beam in _haloBeams) {
			beam.Hide (false);
		}

		_halo.animation.Play ();
	}

	void _BlinkLightballs()
	{
		var material = _lightballs [0].renderer.sharedMaterial;
		var offset = material.GetTextureOffset ("_MainTex");
		// Flips the x offset between 0 and 0.5. Any other value goes to 0.
		offset.x = (offset.x == 0) ? 0.5f : 0;
		material.SetTextureOffset ("_MainTex", offset);
	}

	void StopBlinkLightballs()
	{
		// Cancels the blink repeat before hiding the stars, lightballs and beams and stopping the
		// halo animation.
		if (blinking) {
			CancelInvoke ("_BlinkLightballs");
		}
		_topStars.gameObject.SetActive (false);
		_topStars.Hide (true);
		foreach(var lightball in _lightballs) {
			lightball.Hide (true);
		}
		foreach (var beam in _haloBeams) {
			beam.Hide (true);
		}
		_halo.animation.Stop ();
	}
	#endregion

	/// <summary>
	/// Callback run once when the machine is closed while idle.
	/// </summary>
	public void SetCompleteDelegate(Action completed) {
		_completed = completed;
	}
	/// <summary>
	/// 슬롯머신을 초기화 한다 -- 팝업돼지면서 호출된다 
	/// </summary>
	public void Initialize()
	{
		if(!_spinButton.controlIsEnabled) {
			_spinButton.controlIsEnabled = true;
		}
		// For example, an entrance fee of 10 shows as "x10".
		_coinLabel.Text = "x" + LobbyControl.instance.slotEntranceFee;
		_coin.Text = LobbyControl.instance.coins.ToString ();
		AlignPosition();
	}
	/// <summary>
	/// Aligns the position -- in Initialize
	/// </summary>
	public void AlignPosition()
	{
		// 슬롯이 어긋나면 초기화 할 때 바로잡는다
		for(int i=0; i<_columns.Count; i++) {
			// Gathers any sprites in flight back into the idle list. It then shows frame 3 on the
			// first idle sprite at the pay line and puts the others back at the start position.
			Column column = _columns[i];
			if(column.busyList.Count > 0)
			{
				// 슬롯녀석들 주워 모으기 
				foreach(var item in column.busyList) {
					var found = column.Find(item);
					if(found == null) {
						column.AddLast (item);
					}
				}
				column.busyList.Clear();
			}
			var it = column.GetEnumerator();
			if(!it.MoveNext()) {
				Logger.LogError("do not make this case.");
			} else {
				var item = it.Current;
				// Sprites that are null or destroyed are skipped.
				if(item) 
				{
					item.PlayAnim (3);
					PackedSprite count = item.transform.FindChild ("count").GetComponent<PackedSprite> ();
					count.PlayAnim (3); 
					item.transform.localPosition = _settlePositions[i];
				}
				while(it.MoveNext ())
				{ 
					var other = it.Current;
					if(!other) {
						continue;
					}
					other.transform.localPosition = _positions[i];
				}
			}
		}
	}

	void DailyBonusInfoClicked()
	{
		// Opens the daily bonus URL with an empty first argument.
		CaramelBehaviour.controller.LaunchWeb (string.Empty, desc.DailyBonusURL);
	}
}
