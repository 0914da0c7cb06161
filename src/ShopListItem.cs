/*
 * One row of the shop list: it holds the labels and codes that ShopControl fills in, and it
 * handles the row's buy button. On click it checks the lobby connection and rejects purchases that
 * would push hearts or rubies over a cap. After a confirmation dialog it either starts a platform
 * purchase for rubies or relays a heart buy request to the server. The ruby path saves productID
 * in Scoreboard first, so ShopControl.OnPurchase can recover the id if the purchase callback
 * arrives with an empty one.
 */
using UnityEngine;

public class ShopListItem : UIListItemContainer {
    public enum Category {
        Heart, Ruby
    }

    public PackedSprite _icon;
    public SpriteText _quantity;
    public SpriteText _price;
    /// <summary>
    /// Numeric server item code kept as text, and parsed back to long whenever a buy request is
    /// sent.
    /// </summary>
    public string itemCode;
    public string productID; // ios에서는 future_dynamic에 선언되어 있는 key값, android는 hdoc에서 내려주는 productID. 
    public SpriteText _bonusRuby;
    public SpriteText _bonusCoin;
    public PackedSprite _eventMark; // 보너스 이벤트 중 -> 매직콤보 diffcult에서 획득가능한 코인이 2배 이벤트
    public PackedSprite _eventLevel; // 주황, 녹색, 보라 세단계로 이벤트 표시
    public GameObject[] _stars; // 로비에서 뿌려지는 별모양 파티클을 랜덤으로 보여줌

    public Category _category;

    public Category category {
        get { return _category; }
        set { _category = value; }
    }

    // Use this for initialization
    public override void Start() {
        base.Start();
    }

    /// <summary>
    /// Drops the first character of the quantity text (the "X" prefix) and blocks the purchase with
    /// a warning dialog if the new total would exceed 1004. For example, "X5" with 1000 hearts
    /// gives 1005 and returns true. A quantity that cannot be parsed logs an error and lets the
    /// purchase continue.
    /// </summary>
    private bool VerifyExceedHearts() {
        int howMany = 0;
        string convertedStr = _quantity.Text.Remove(0, 1);
        if (int.TryParse(convertedStr, out howMany)) {
            Logger.LogWarning("howMany + LobbyControl.instance._hearts.count" + howMany + LobbyControl.instance._hearts.count);
            if (howMany + LobbyControl.instance._hearts.count > 1004) {
                CaramelBehaviour.ShowOkayDialog(desc.WarningExceedHearts, null, null);
                return true;
            }
            return false;
        }

        Logger.LogError("unable to parse 'quantity' : " + convertedStr);
        return false;
    }

    /// <summary>
    /// Ruby rows show the bare count, so the text is parsed as is. The cap is 99999 rubies in
    /// total, and a parse failure also lets the purchase continue.
    /// </summary>
    private bool VerifyExceedRuby() {
        int howMany = 0;
        if (int.TryParse(_quantity.Text, out howMany)) {
            Logger.LogWarning("howMany + LobbyControl.instance.rubies" + howMany + LobbyControl.instance.rubies);
            if (howMany + LobbyControl.instance.rubies > 99999) {
                CaramelBehaviour.ShowOkayDialog(desc.WarningExceedRuby, null, null);
                return true;
            }
            return false;
        }

        Logger.LogError("unable to parse 'quantity'");
        return false;
    }

    private void OnBuyButtonClicked() {
        Lobby loby = Caramel.instance.joinedLobby;

        if (loby == null) {
            // 서버로부터 메세지 받지 못하거나 했을 경우에.
            CaramelBehaviour.ShowRetryConnectQuestion();
            return;
        }

        Speaker.instance.Play(SoundTags.Button);

        bool isRuby = category == Category.Ruby;

        // Short-circuit evaluation means only the check for the row's own category runs.
        if ((isRuby && VerifyExceedRuby()) || (!isRuby && VerifyExceedHearts())) {
            return; // 랏폭이 발생했을 경우 요기서 처리 끝냄
        }

        string msg = isRuby ? string.Format(desc.RubyPurchasingQuestion, _quantity.Text, _price.Text)
                           : string.Format(desc.HeartPurchasingQuestion, _quantity.Text);

        // The request is sent only from the dialog's confirm callback, which uses the isRuby value
        // captured at click time.
        CaramelBehaviour.ShowOkayDialog(msg, delegate() {
            if (isRuby) { // 구입 요청
                // Saved before launching, so a purchase callback with an empty product id can
                // still be matched to this item.
                Scoreboard.instance.savePurchaseLauncedProductID = productID;
                Caramel.instance.controller.LaunchPurchase(productID, 0, true);
            } else {// 하트 구입 요청
                long itemCodeToLong = 0;
                if (!long.TryParse(itemCode, out itemCodeToLong)) {
                    Logger.LogError("unable to parse itemCode = " + itemCode);
                    return;
                }

                Scoreboard.instance.Relay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_BuyHPItemInShopToS), "userNo", (long)Caramel.instance.user._number, "itemCode", itemCodeToLong));
            }
        }, null);
    }

    private void OnRequestHeartClicked() {
        Logger.Log("Shop - OnRequestHeartClicked");
        LobbyControl.instance.SetState(LobbyState.RequestHeart);
    }
}
