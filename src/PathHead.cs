/*
 * Runs a sliding fill puzzle on a 10 by 10 grid of UI cells, each found by a name made of its row
 * digit then its column digit. Pressing E in the trigger opens the panel with three cells
 * pre-filled, and clicking a cell places the head. Each W, A, S or D press slides the head up to a
 * filled cell or the edge, filling what it crosses; CurrenPosition then turns the head's position
 * back into indices and calls Win. A full grid opens the door and switches this component off; a
 * head boxed in on all sides restarts the board a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PathHead : MonoBehaviour {
    /// <summary>
    /// Indexed [row, column], with true meaning filled. The loops run to legnthX and lengthY and
    /// Defeat uses 9 as the last index, so all of them assume a 10 by 10 board.
    /// </summary>
    public bool[,] boolArray2D = new bool[10, 10];
    public Image gamePanel;
    public Image gameHead;
    public int legnthX;
    public int lengthY;
    public int currentX;
    public int currentY;
    /// <summary>
    /// Count of empty cells ahead in the current direction: the CheckFree methods count them, the
    /// Move methods turn the count into a 32-unit offset, and CurrenPosition resets it.
    /// </summary>
    private int free;
    public GameObject player;
    public Sprite cellTrue;
    public Sprite cellFalse;
    private GameObject door;
    public Text tip1;
    public Text tip2;
    private bool canSpawn = true;
    /// <summary>
    /// Cleared after each landing and set again 0.1 seconds later by MoveDisable, which spaces out
    /// consecutive moves.
    /// </summary>
    private bool canMove;

    // Start is called before the first frame update
    void Start() {
        gamePanel.gameObject.SetActive(false);
        door = GameObject.Find("door");
    }

    // Update is called once per frame
    void Update() {
        if (!canSpawn && canMove) {
            if (Input.GetKeyDown(KeyCode.W)) {
                MoveUp();
            }

            if (Input.GetKeyDown(KeyCode.D)) {
                MoveRight();
            }

            if (Input.GetKeyDown(KeyCode.S)) {
                MoveDown();
            }

            if (Input.GetKeyDown(KeyCode.A)) {
                MoveLeft();
            }
        }

        // OnGame's delegate always returns true, so X runs OnGame and then OffGame, ending with
        // the panel hidden and the player shown.
        if (Input.GetKeyDown(KeyCode.X) && OnGame().Invoke()) {
            OffGame().Invoke();
        }
    }

    private void OnTriggerStay2D(Collider2D other) {
        if (Input.GetKeyDown(KeyCode.E)) {
            OnGame();
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        tip1.gameObject.SetActive(true);
    }

    private void OnTriggerExit2D(Collider2D other) {
        tip1.gameObject.SetActive(false);
    }

    /// <summary>
    /// The panel swap and the pre-fill happen as soon as OnGame is called; the returned delegate
    /// only reports true.
    /// </summary>
    private Func<bool> OnGame() {
        gamePanel.gameObject.SetActive(true);
        player.SetActive(false);
        tip1.gameObject.SetActive(false);
        tip2.gameObject.SetActive(true);

        SetTrue(4, 2);
        SetTrue(5, 5);
        SetTrue(6, 3);
        return () => true;
    }

    private Func<bool> OffGame() {
        gamePanel.gameObject.SetActive(false);
        player.SetActive(true);
        tip2.gameObject.SetActive(false);
        return () => false;
    }


    /// <summary>
    /// Wired to the cell buttons; ignored after the first placement until RestartGameHead sets
    /// canSpawn again.
    /// </summary>
    public void Spawn(Button btn) {
        if (!canSpawn) return;
        gameHead.GetComponent<RectTransform>().transform.position =
            new Vector2(btn.transform.position.x, btn.transform.position.y);
        canSpawn = false;
        
        CurrenPosition();
        boolArray2D[currentY, currentX] = true;
        GameObject cell = GameObject.Find(currentY.ToString() + currentX.ToString());
        cell.GetComponent<Image>().sprite = cellTrue;
    }

    void CurrenPosition() {
        // Cells sit 32 units apart around the panel centre: x = -144 gives column 0 and x = 144
        // gives (144 + 144) / 32 = 9, with Convert.ToInt16 rounding to the nearest integer.
        currentX = Convert.ToInt16((gameHead.transform.localPosition.x + 144) / 32);
        if (gameHead.transform.localPosition.y > 0) {
            // Rows count downward from the top: y = 144 gives row 0, and y = 16 gives (16 - 144) /
            // 32 * -1 = 4.
            currentY = Convert.ToInt16((gameHead.transform.localPosition.y - 144) / 32 * -1);
        }
        else {
            // Here y = -16 gives 4 and y = -144 gives 0; the switch mirrors these to rows 5
            // through 9.
            currentY = Convert.ToInt16((gameHead.transform.localPosition.y + 144) / 32);
            switch (currentY) {
                case 0:
                    currentY = 9;
                    break;
                case 1:
                    currentY = 8;
                    break;
                case 2:
                    currentY = 7;
                    break;
                case 3:
                    currentY = 6;
                    break;
                case 4:
                    currentY = 5;
                    break;
            }
        }
        Win();
        free = 0;
        canMove = false;
        StartCoroutine(MoveDisable());
    }

    void MoveUp() {
        CheckFreeUp();
        // Fills the free cells above one row at a time, then moves the head 32 units per cell, so
        // two free cells lift it 64. currentY holds a pixel value until CurrenPosition turns it
        // back into a row.
        int cY = currentY - 1;
        for (int i = 0; i < free; i++) {
            boolArray2D[cY, currentX] = true;
            GameObject cell = GameObject.Find(cY.ToString() + currentX.ToString());
            cell.GetComponent<Image>().sprite = cellTrue;
            cY = cY - 1;
        }

        free = 32 * free;
        currentY = Convert.ToInt16(gameHead.transform.localPosition.y + free);
        gameHead.transform.localPosition =
            new Vector2(gameHead.transform.localPosition.x, currentY);
        CurrenPosition();
    }

    void MoveRight() {
        CheckFreeRigth();
        int cX = currentX + 1;
        for (int i = 0; i < free; i++) {
            boolArray2D[currentY, cX] = true;
            GameObject cell = GameObject.Find(currentY.ToString() + cX.ToString());
            cell.GetComponent<Image>().sprite = cellTrue;
            cX = cX + 1;
        }

        free = 32 * free;
        currentX = Convert.ToInt16(gameHead.transform.localPosition.x + free);
        gameHead.transform.localPosition =
            new Vector2(currentX, gameHead.transform.localPosition.y);
        CurrenPosition();
    }

    void MoveDown() {
        CheckFreeDown();
        int cY = currentY + 1;
        for (int i = 0; i < free; i++) {
            boolArray2D[cY, currentX] = true;
            GameObject cell = GameObject.Find(cY.ToString() + currentX.ToString());
            cell.GetComponent<Image>().sprite = cellTrue;
            cY = cY + 1;
        }

        free = 32 * free;
        currentY = Convert.ToInt16(gameHead.transform.localPosition.y - free);
        gameHead.transform.localPosition =
            new Vector2(gameHead.transform.localPosition.x, currentY);
        CurrenPosition();
    }

    void MoveLeft() {
        CheckFreeLeft();
        int cX = currentX - 1;
        for (int i = 0; i < free; i++) {
            boolArray2D[currentY, cX] = true;
            GameObject cell = GameObject.Find(currentY.ToString() + cX.ToString());
            cell.GetComponent<Image>().sprite = cellTrue;
            cX = cX - 1;
        }

        free = 32 * free;
        currentX = Convert.ToInt16(gameHead.transform.localPosition.x - free);
        gameHead.transform.localPosition =
            new Vector2(currentX, gameHead.transform.localPosition.y);
        CurrenPosition();
    }


    void CheckFreeRigth() {
        // Counts empty cells to the right and stops at the first filled one by pushing i past the
        // bound: from column 6 with column 8 filled, only column 7 counts.
        for (int i = currentX + 1; i < legnthX; i++) {
            if (!boolArray2D[currentY, i]) {
                free += 1;
            }
            else {
                i = legnthX;
            }
        }
    }

    void CheckFreeLeft() {
        for (int i = currentX - 1; i >= 0; i--) {
            if (!boolArray2D[currentY, i]) {
                free += 1;
            }
            else {
                i = -1;
            }
        }
    }

    void CheckFreeDown() {
        for (int i = currentY + 1; i < lengthY; i++) {
            if (!boolArray2D[i, currentX]) {
                free += 1;
            }
            else {
                i = lengthY;
            }
        }
    }

    void CheckFreeUp() {
        for (int i = currentY - 1; i >= 0; i--) {
            if (!boolArray2D[i, currentX]) {
                free += 1;
            }
            else {
                i = -1;
            }
        }
    }

    /// <summary>
    /// Runs after each landing that isn't a win; a dead end restarts the board through Delay.
    /// </summary>
    void Defeat() {
        // Any cell but a corner: a side on the border counts as blocked.
        if ((currentX != 0 && currentX != 9) || (currentY != 0 && currentY != 9)) {
            // For example, row 9, column 4 with [8,4], [9,3] and [9,5] filled passes all four
            // tests, with the bottom edge counting as blocked.
            if ((currentY == 9 || boolArray2D[currentY + 1, currentX]) && (currentY == 0 || boolArray2D[currentY - 1, currentX]) &&
                (currentX == 9 || boolArray2D[currentY, currentX + 1]) && (currentX == 0 || boolArray2D[currentY, currentX - 1])) {
                StartCoroutine(Delay());
            }
        }

        if (currentX == 0 && currentY == 0) {
            if (boolArray2D[1, 0] && boolArray2D[0, 1]) {
                StartCoroutine(Delay());
            }
        }

        if (currentX == 9 && currentY == 9) {
            if (boolArray2D[8, 9] && boolArray2D[9, 8]) {
                StartCoroutine(Delay());
            }
        }

        if (currentX == 0 && currentY == 9) {
            if (boolArray2D[8, 0] && boolArray2D[9, 1]) {
                print("ban3");
                StartCoroutine(Delay());
            }
        }

        if (currentX == 9 && currentY == 0) {
            if (boolArray2D[0, 8] && boolArray2D[1, 9]) {
                StartCoroutine(Delay());
            }
        }
    }

    /// <summary>
    /// Clears every cell, parks the head at 320, 320 in local units, allows spawning again and
    /// pre-fills the same three cells as OnGame.
    /// </summary>
    void RestartGameHead() {
        for (int _y = 0; _y < lengthY; _y++) {
            for (int _x = 0; _x < legnthX; _x++) {
                GameObject cell = GameObject.Find(_y.ToString() + _x.ToString());
                boolArray2D[_y, _x] = false;
                cell.GetComponent<Image>().sprite = cellFalse;
                currentX = Convert.ToInt16(320);
                currentY = Convert.ToInt16(320);
                gameHead.transform.localPosition = new Vector2(currentX, currentY);
                canSpawn = true;

                SetTrue(4, 2);
                SetTrue(5, 5);
                SetTrue(6, 3);
            }
        }
    }

    /// <summary>
    /// IsCell is true only when no cell is empty; then the panel closes, the door opens, and both
    /// the collider and this component are switched off.
    /// </summary>
    void Win() {
        if (IsCell()) {
            OffGame();
            door.GetComponent<Door>().Open();
            gameObject.GetComponent<Collider2D>().enabled = false;
            enabled = false;
        }
        else {
            Defeat();
        }
    }

    bool IsCell() {
        for (int _y = 0; _y < lengthY; _y++) {
            for (int _x = 0; _x < legnthX; _x++) {
                if (!boolArray2D[_y, _x]) {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Cells are found by name, row then column, so SetTrue(4, 2) updates the object named 42.
    /// </summary>
    private void SetTrue(int y, int x) {
        boolArray2D[y, x] = true;
        GameObject cell = GameObject.Find(y.ToString() + x.ToString());
        cell.GetComponent<Image>().sprite = cellTrue;
    }

    IEnumerator Delay() {
        yield return new WaitForSeconds(1);
        RestartGameHead();
    }

    private IEnumerator MoveDisable() {
        yield return new WaitForSeconds(0.1f);
        canMove = true;
    }
}
