/*
 * Shows the player's gacha draw log one page at a time in an NGUI table. Each server page replaces
 * the table's rows with one record per log entry plus blank rows up to a fixed count. The dialog
 * is then shown, and the paging buttons are enabled or greyed by page count. Back and next wrap
 * around at the first and last page.
 */
using System;
using IxreLix.Network;
using UnityEngine;

public class GachaHistoryDialog : MonoBehaviour {
    [SerializeField]
    private GameObject recordPrefab;

    [SerializeField]
    private UITable uiTable;

    [SerializeField]
    private UILabel pageLabel;

    [SerializeField]
    private GameObject backButton;

    [SerializeField]
    private GameObject nextButton;

    private Color paginateButtonLabelColor;
    private int currentPageNum;

    private int maxPage;

    private void Awake() {
        // Captured before any greying, as the base colour that the paging labels are tinted from.
        paginateButtonLabelColor = nextButton.GetComponentInChildren<UILabel>().color;
    }

    private void Start() {
        GetGachaHistory();
    }

    public void GetGachaHistory(int pageNumber = 1) {

        currentPageNum = pageNumber;

        var manager = WebAPIManager.GetInstance();
        // A re-run requests the same page again.
        manager.WebAPI.StartTask(manager.WebAPI.Interface
            .ListGachaLogAsync(manager.UserInfo.SelectedCharacterId, pageNumber)
            .OnComplete(t => {

            if (!t.IsCompleted) {
                return;
            }

            maxPage = t.Result.Pages;

            // Keeps the current page within the server's page count for later paging.
            if (currentPageNum > maxPage) {
                currentPageNum = maxPage;
            }

            DestroyTableChild();

            UpdatePageLabel(pageNumber, t.Result.Pages);
            CreateRecord(t.Result.GachaLog);
            // The scale tween plays only when the dialog was hidden, not when paging inside an
            // open dialog.
            if (!gameObject.activeSelf) {
                var ani = GetComponent<TweenScale>();
                ani.Play(true);
            }
            gameObject.SetActive(true);
            UpdatePagingButtonState();
        }), () => GetGachaHistory(pageNumber));
    }

    private void UpdatePagingButtonState() {
        // With one page, both buttons lose their colliders and turn grey; the labels multiply the
        // captured colour, so their own hue survives.
        var isSinglePage = maxPage == 1;
        Action<GameObject> apply = button => {
            button.GetComponent<BoxCollider>().enabled = !isSinglePage;
            foreach (var widget in button.GetComponentsInChildren<UIWidget>()) {
                widget.color = isSinglePage ? Color.gray : Color.white;
            }
            foreach (var label in button.GetComponentsInChildren<UILabel>()) {
                label.color = paginateButtonLabelColor * (isSinglePage ? Color.gray : Color.white);
            }
        };
        apply(backButton);
        apply(nextButton);
    }

    private void DestroyTableChild() {
        uiTable.GetChildList().ForEach(child => {
            if (child != null) {
                NGUITools.Destroy(child.gameObject);
            }
        });
    }

    private void CreateRecord(System.Collections.Generic.List<GachaLogInfo> gachaLog) {
        // Pads the table to 11 rows: 4 entries add 7 blank rows, and 11 or more entries add none.
        var numOfGrayLine = 11 - gachaLog.Count;

        foreach (var log in gachaLog) {
			var record = NGUITools.AddChild(uiTable.gameObject, recordPrefab).GetComponent<GachaHistoryRecord>();
            var date = DateTime.Parse(log.CreatedAt);
			// Minutes are zero-padded to two digits; the other parts are not padded.
			record.CreateAt = string.Format("{0}/{1}/{2} {3}:{4:D2}", date.Year, date.Month, date.Day, date.Hour, date.Minute);

            var gachaDrawType = MasterDataManager.Instance.Get<GachaDrawTypeTable>().Get(log.MasterGachaDrawTypeCode);
			record.GachaTypeName = gachaDrawType.gacha_type_name;

			var item = MasterDataManager.Instance.GetItemData(log.MasterItemCode);
			record.ItemName = item.name;

			record.gameObject.SetActive(true);
		}

        for (var i = 0; i < numOfGrayLine; i++) {
			var tableItem = NGUITools.AddChild(uiTable.gameObject, recordPrefab);
			tableItem.SetActive(true);
		}

        uiTable.repositionNow = true;
    }
 
    private void UpdatePageLabel(int currentPage, int maxPage) {
        pageLabel.text = string.Format("{0}/{1} Page", currentPage, maxPage);
    }

    private void OnBackButton() {
        // Back from page 1 wraps to the last page; next from the last page wraps to page 1.
        if (currentPageNum == 1) {
            currentPageNum = maxPage;
            GetGachaHistory(currentPageNum);
        }
        else {
            GetGachaHistory(currentPageNum - 1);
        }
    }

    private void OnNextButton() {
        if (currentPageNum == maxPage) {
			currentPageNum = 1;
            GetGachaHistory(currentPageNum);
		} 
        else {
            GetGachaHistory(currentPageNum + 1);
		}
    }

    private void OnCloseButton() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Always marks the back press as handled.
    /// </summary>
    public void OnAndroidBackButton(AndroidBackListener listener) {
        listener.EventReceived = true;
        OnCloseButton();
    }
}
