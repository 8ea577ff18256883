/*
 * Runs a small typed command program when the lever is pulled. The input text is normalised,
 * parsed into named operations with integer arguments, and checked against a fixed keyword table.
 * A coroutine then plays the operations by driving a claw over a grid of allowed cells. The claw
 * first flies to the player, grabs them by parenting and returns to its start cell; each later
 * step is checked by Move against the field array before MoveAnim tweens it. UnlockDoor widens
 * that array with extra cells, and the done flag blocks a second run until the coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public class Algorithm : MonoBehaviour {

	/// <summary>
	/// Static, so the typed program outlives this component and is put back into the input field on
	/// the next Start.
	/// </summary>
	private static string savedCode = string.Empty;

	public bool closeDoor = false;
	public bool reverse = false;
	public float timeScaleToClaw = 2;
	public float secondsForOperation = 1;

	public AudioClip ac_ClawOpen;
	public AudioClip ac_ClawMotorStart;
	public AudioClip ac_ClawMotor;
	public AudioClip ac_ClawMotorEnd;
	public AudioClip ac_ClawClose;

	public InputField programText;
	public Text logText;

	public Transform fake;
	public Transform claw;
	public Transform[] unlockPointsWithDoor;
	public Sprite[] clawSprites;

	private AudioSource m_AudioSource;
	private TV terminal;
	private Restart restart;
	private Escape escape;
	private Transform player;
	private float playerGravScale;
	private Vector3 startPos;
	private RigidbodyConstraints2D startFreezes;

	/// <summary>
	/// clawStartPos is the world position of grid cell (0,0). The translation lifts the claw 8
	/// units above it at Start and is later recomputed as the approach distance.
	/// </summary>
	private Vector3 clawStartPos, clawStartTranslation = new Vector3(0, 8);
	private Vector3 distClawPlayer;
	/// <summary>
	/// Claw position in whole cells relative to clawStartPos; cellSize converts cells to world
	/// units in MoveAnim.
	/// </summary>
	private Vector2 clawCurrentPos = new Vector2(0,0);
	private Vector2 cellSize = new Vector2(1f, 1f);
	private Coroutine moveAnim;

	private Transform tfField;
	private Vector2[] field;
	private Vector2[] fieldWithoutUnlockedPoints;
	/// <summary>
	/// Parallel to countParameters: the keyword at index i takes countParameters[i] arguments.
	/// DoOperations looks keywords up by these fixed indexes, so both arrays must keep this order.
	/// </summary>
	private string[] reserveKeywords = new string[6] { "unlockdoor", "release", "left", "right", "down", "up"};
	private int[] countParameters = new int[6] {0, 0, 1, 1, 1, 1};
	/// <summary>
	/// False while a program is running; Lever ignores the lever until DoOperations sets it back to
	/// true.
	/// </summary>
	private bool done = true;

	public string[] logs;

	void Start () {
		StopAllCoroutines();

		m_AudioSource = GetComponent<AudioSource>();
		terminal = GameObject.Find("terminal").GetComponent<TV>();
		restart = GameObject.Find("Restart").GetComponent<Restart>();
		escape = Camera.main.GetComponent<Escape>();
		terminal.OnActive += TermUse;
		terminal.OnDisactive += TermUnUse;

		player = GameObject.FindGameObjectWithTag("Player").transform;
		startFreezes = player.GetComponent<Rigidbody2D>().constraints;

		fake.gameObject.SetActive(false);
		startPos = fake.position;

		playerGravScale = player.GetComponent<Rigidbody2D>().gravityScale;
		claw.GetComponent<SpriteRenderer>().sprite = clawSprites[0];
		clawStartPos = claw.position;
		// Offset from fake to the claw, added to the player's position later so the claw stops at
		// the same relative spot above the player.
		distClawPlayer = (claw.position - fake.position);
		claw.Translate(clawStartTranslation);

		tfField = GameObject.Find("field").transform;
		field = new Vector2[tfField.childCount];
		fieldWithoutUnlockedPoints = new Vector2[tfField.childCount];
		// Each active child of "field" gives one allowed cell in local coordinates, and skipped
		// inactive children keep a zero vector at their index. The field object is then hidden, so
		// the cells exist only as data.
		for (int i = 0; i < tfField.childCount; i++) {
			if (!tfField.GetChild(i).gameObject.activeSelf)
				continue;
			field[i] = tfField.GetChild(i).localPosition;
			fieldWithoutUnlockedPoints[i] = tfField.GetChild(i).localPosition;
		}
		tfField.gameObject.SetActive(false);

		programText.text = savedCode;

		GameObject.Find("lever").GetComponent<LeverScriptExecuting>().OnActive += Lever;

		string word = "lvl_algoritm_error";
		// Fills logs[0] to logs[7] from the localization keys with suffixes 0 to 7; the parser
		// throws these as exception messages.
		for(int i = 0; i < 8; i++)
        {
			logs[i] = LocalizationManager.instance.GetLocalizedValue(word + i.ToString());
        }
		if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
			logText.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
		}
    }
	
	public void SaveCode() {
		savedCode = programText.text;
	}

	private void TermUse() {
		UIManager.UIKeyboardEnabled = false;
	}

	private void TermUnUse() {
		UIManager.UIKeyboardEnabled = true;
	}

	/// <summary>
	/// Parses and validates the whole program before anything moves. Any error throws, is shown by
	/// LogError, and leaves done true so the lever can be tried again.
	/// </summary>
	private void Lever() {
		if (!done)
			return;
		try {
			string program = programText.text;
			prepareProgram(ref program);
			var operations = GetOperations(ref program);
			Debug.Log("GetOperations. Operations count=" + operations.Count);
			CheckForParameters(operations);
			StartOperations(operations);
			done = false;
		} catch (System.Exception e) {
			LogError(e.Message);
		}
	}

	private void LogError(string err) {
		logText.text = err;
		logText.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Strips all whitespace after lower-casing, so "Right (2);\nUP(1);" becomes "right(2);up(1);".
	/// </summary>
	private void prepareProgram(ref string program) {
		ToLowerCase(ref program);
		program = program.Replace(" ", string.Empty);
		program = program.Replace("\n", string.Empty);
		program = program.Replace("\t", string.Empty);
		program = program.Replace("\r", string.Empty);
	}

	/// <summary>
	/// Only ASCII A to Z are shifted, by 32 (for example 'R' 82 becomes 'r' 114); every other
	/// character passes unchanged.
	/// </summary>
	private void ToLowerCase(ref string txt) {
		char[] lwStr = txt.ToCharArray();
		for (int i = 0; i < lwStr.Length; i++) {
			char c = lwStr[i];
			if (c >= 'A' && c <= 'Z') {
				int o = c - 65;
				lwStr[i] = (char)(97 + o);
			}
		}
		txt = new string(lwStr);
	}

	private struct Operation {
		public string name;
		public List<int> parameters;
	}

	/// <summary>
	/// Expects a run of name(args); items with nothing between them. For "left(1);up(2);", pos
	/// stops at 4 on '(', giving the name "left"; the inner loop collects "1" up to the ')' at 6;
	/// pos 7 must be ';', and minPos becomes 8 for "up". An empty string returns an empty list. A
	/// missing '(' before the last character, an empty or unknown name, a missing ')' or one
	/// preceded directly by ';', and a missing ';' each throw a localized message.
	/// </summary>
	private List<Operation> GetOperations(ref string program) {
		int pos = 0, minPos = 0;
		List<Operation> operations = new List<Operation>();
		while (pos < program.Length) {
			Operation op;
			op.name = string.Empty;
			op.parameters = new List<int>();
			string txt = string.Empty;
			while (program[pos] != '(') {
				pos++;
				if (pos >= program.Length - 1)
					throw new System.Exception(logs[0]);
			}
			if (pos - minPos <= 0) {
				throw new System.Exception(logs[1]);
			}
			txt = program.Substring(minPos, pos - minPos);
			if(!CheckForKeyword(ref txt)) {
				throw new System.Exception(logs[2] + " '" + txt + "'");
			}
			op.name = txt;
			string parameters = string.Empty;
			// The pre-increment skips the '(' itself before arguments are collected.
			while (program[++pos] != ')') {
				if (pos + 1 == program.Length)
					throw new System.Exception(logs[3]);
				if (program[pos + 1] == ';')
					throw new System.Exception(logs[3]);
				parameters += program[pos];
			}
			op.parameters = GetParameters(ref parameters);
			if (++pos == program.Length) {
				throw new System.Exception(logs[4]);
			}
			if (program[pos] != ';') {
				throw new System.Exception(logs[4]);
			}
			operations.Add(op);
			minPos = ++pos;
		}
		return operations;
	}

	private bool CheckForKeyword(ref string s) {
		for (int i = 0; i < reserveKeywords.Length; i++) {
			if (reserveKeywords[i] == s) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Splits on commas and parses each piece with int.TryParse, so "3" gives [3] and "-2" gives
	/// [-2]. An empty string yields no parameters, ",1" throws logs[5], and "1," or "a" throws
	/// logs[6].
	/// </summary>
	private List<int> GetParameters(ref string parameters) {
		int param;
		List<int> parameters_ = new List<int>();
		if(parameters == string.Empty) {
			return parameters_;
		}
		string number = string.Empty;
		for (int i = 0; i < parameters.Length; i++) {
			if (parameters[i] == ',') {
				if(number == string.Empty) {
					throw new System.Exception(logs[5]);
				}
				if (int.TryParse(number, out param)) {
					parameters_.Add(param);
				} else {
					throw new System.Exception(logs[6]);
				}
				number = string.Empty;
			} else {
				number += parameters[i];
			}
		}
		if (int.TryParse(number, out param)) {
			parameters_.Add(param);
		} else {
			throw new System.Exception(logs[6]);
		}
		return parameters_;
	}

	/// <summary>
	/// Rejects any operation whose argument count differs from its keyword's entry, such as up() or
	/// release(1).
	/// </summary>
	private void CheckForParameters(List<Operation> operations) {
		for(int i = 0; i < operations.Count; i++) {
			for (int j = 0; j < reserveKeywords.Length; j++) {
				if (operations[i].name == reserveKeywords[j]) {
					if (operations[i].parameters.Count != countParameters[j]) {
						throw new System.Exception(logs[7]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns the player to face right, locks physics and input, and zeroes gravity so the player
	/// hangs from the claw; the grid position restarts at cell (0,0).
	/// </summary>
	private void StartOperations(List<Operation> operations) {
		if (player.localScale.x < 0)
			player.GetComponent<PlatformerCharacter2D>().Flip();
		SetPlayerFreeze(true);
		player.GetComponent<Animator>().SetBool("Ground", true);
		player.GetComponent<Animator>().SetFloat("Speed", 0f);
		player.GetComponent<Rigidbody2D>().gravityScale = 0;
		clawCurrentPos = new Vector2();
		StartCoroutine(DoOperations(operations));
	}

	/// <summary>
	/// Unfreezing restores the constraints captured in Start rather than clearing all of them.
	/// </summary>
	private void SetPlayerFreeze(bool _set) {
		player.GetComponent<Platformer2DUserControl>().enabled = !_set;
		player.GetComponent<PlatformerCharacter2D>().enabled = !_set;
		if (_set) {
			player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		} else {
			player.GetComponent<Rigidbody2D>().constraints = startFreezes;
		}
	}

	private void PlaySound(AudioClip ac, bool loop) {
		m_AudioSource.clip = ac;
		m_AudioSource.loop = loop;
		m_AudioSource.Play();
	}

	private IEnumerator DoOperations(List<Operation> operations) {
		Vector3 clPos = claw.position;
		Vector3 nClPos = player.position + distClawPlayer;
		// Distance from the claw to its stop above the player, used to pace the approach.
		clawStartTranslation = clPos - nClPos;

		PlaySound(ac_ClawMotorStart, false);

		yield return new WaitWhile(() => m_AudioSource.isPlaying);

		PlaySound(ac_ClawMotor, true);
		/// approach and capture
		float t = 0;
		float magnitude = clawStartTranslation.magnitude;
		while (t < 1) {
			// t grows by deltaTime times timeScaleToClaw divided by magnitude, so the approach
			// lasts magnitude/timeScaleToClaw seconds; for example, 8 units at scale 2 takes 4
			// seconds.
			t += Time.deltaTime / magnitude * timeScaleToClaw;
			claw.position = Vector3.Lerp(clPos, nClPos, t);
			yield return null;
		}

		PlaySound(ac_ClawMotorEnd, false);

		yield return new WaitWhile(() => m_AudioSource.isPlaying);

		claw.GetComponent<SpriteRenderer>().sprite = clawSprites[1];
		// Parenting makes the player follow every later claw movement until Release clears the
		// parent.
		player.SetParent(claw);

		PlaySound(ac_ClawClose, false);

		yield return new WaitWhile(() => m_AudioSource.isPlaying);

		PlaySound(ac_ClawMotorStart, false);

		yield return new WaitWhile(() => m_AudioSource.isPlaying);

		PlaySound(ac_ClawMotor, true);

		/// returning claw
		clPos = claw.position;
		// The claw returns to cell (0,0), so MoveAnim's offsets from clawStartPos match
		// clawCurrentPos.
		nClPos = clawStartPos;
		t = 0;
		magnitude = (clPos - nClPos).magnitude;
		while (t < 1) {
			t += Time.deltaTime / magnitude * timeScaleToClaw;
			claw.position = Vector3.Lerp(clPos, nClPos, t);
			yield return null;
		}

		for(int i = 0; i < operations.Count; i++) {
			if (operations[i].name == reserveKeywords[0]) {
				UnlockDoor();
				yield return new WaitForSeconds(secondsForOperation * 1);
			}
			if (operations[i].name == reserveKeywords[1]) {
				PlaySound(ac_ClawMotorEnd, false);

				yield return new WaitWhile(() => m_AudioSource.isPlaying);

				Release();

				PlaySound(ac_ClawOpen, false);

				yield return new WaitWhile(() => m_AudioSource.isPlaying);

				PlaySound(ac_ClawMotorStart, false);

				yield return new WaitWhile(() => m_AudioSource.isPlaying);

				PlaySound(ac_ClawMotor, true);
			}
			if(operations[i].name == reserveKeywords[2]) {
				// On the first step that Move refuses, the count is cut to j, the number of steps
				// already done. This ends the loop after that step's wait. Because the list inside
				// the struct copy is shared, it also lets the reverse pass undo only the completed
				// steps.
				for (int j = 0; j < operations[i].parameters[0]; j++) {
					if (!Move(-1, 0))
						operations[i].parameters[0] = j;
					yield return new WaitForSeconds(secondsForOperation * 1);
				}
			}
			if (operations[i].name == reserveKeywords[3]) {
				for (int j = 0; j < operations[i].parameters[0]; j++) {
					if (!Move(1, 0))
						operations[i].parameters[0] = j;
					yield return new WaitForSeconds(secondsForOperation * 1);
				}
			}
			if (operations[i].name == reserveKeywords[4]) {
				for (int j = 0; j < operations[i].parameters[0]; j++) {
					if (!Move(0, -1))
						operations[i].parameters[0] = j;
					yield return new WaitForSeconds(secondsForOperation * 1);
				}
			}
			if (operations[i].name == reserveKeywords[5]) {
				for (int j = 0; j < operations[i].parameters[0]; j++) {
					if (!Move(0, 1))
						operations[i].parameters[0] = j;
					yield return new WaitForSeconds(secondsForOperation * 1);
				}
			}
		}
		// Replays the moves in reverse order with opposite directions, bringing the claw back
		// toward (0,0). Unlockdoor and release are not undone, and the player is released at the
		// end.
		if (reverse) {
			operations.Reverse();
			for (int i = 0; i < operations.Count; i++) {
				if (operations[i].name == reserveKeywords[2]) {
					for (int j = 0; j < operations[i].parameters[0]; j++) {
						Move(1, 0);
						yield return new WaitForSeconds(secondsForOperation * 1);
					}
				} else if (operations[i].name == reserveKeywords[3]) {
					for (int j = 0; j < operations[i].parameters[0]; j++) {
						Move(-1, 0);
						yield return new WaitForSeconds(secondsForOperation * 1);
					}
				} else if (operations[i].name == reserveKeywords[4]) {
					for (int j = 0; j < operations[i].parameters[0]; j++) {
						Move(0, 1);
						yield return new WaitForSeconds(secondsForOperation * 1);
					}
				} else if (operations[i].name == reserveKeywords[5]) {
					for (int j = 0; j < operations[i].parameters[0]; j++) {
						Move(0, -1);
						yield return new WaitForSeconds(secondsForOperation * 1);
					}
				}
			}
			Release();
		}

		PlaySound(ac_ClawMotorEnd, false);

		yield return new WaitWhile(() => m_AudioSource.isPlaying);

		done = true;

		clawStartTranslation = claw.position - clawStartPos;

		m_AudioSource.Stop();

		// Puts back the cells without the unlock points and closes both doors, so the next run
		// must unlock again.
		if (closeDoor) {
			field = new Vector2[fieldWithoutUnlockedPoints.Length];
			for (int i = 0; i < fieldWithoutUnlockedPoints.Length; i++) {
				field[i].x = fieldWithoutUnlockedPoints[i].x;
				field[i].y = fieldWithoutUnlockedPoints[i].y;
			}
			GameObject.Find("door2").GetComponent<Door>().Close();
			GameObject.Find("mainDoor").GetComponent<Door>().Close();
		}
	}

	/// <summary>
	/// The new field array holds the base cells first and the unlock points from index childCount
	/// onward. Since fieldWithoutUnlockedPoints has childCount entries, the two ranges never
	/// overlap.
	/// </summary>
	private void UnlockDoor() {
		int count = tfField.childCount;
		field = new Vector2[count + unlockPointsWithDoor.Length];
		for (int i = 0; i < fieldWithoutUnlockedPoints.Length; i++) {
			field[i].x = fieldWithoutUnlockedPoints[i].x;
			field[i].y = fieldWithoutUnlockedPoints[i].y;
		}
		for (int i = 0; i < unlockPointsWithDoor.Length; i++) {
			field[i + count].x = unlockPointsWithDoor[i].localPosition.x;
			field[i + count].y = unlockPointsWithDoor[i].localPosition.y;
		}
		GameObject.Find("door2").GetComponent<Door>().Open();
		GameObject.Find("mainDoor").GetComponent<Door>().Open();
	}

	private void Release() {
		SetPlayerFreeze(false);
		player.parent = null;
		claw.GetComponent<SpriteRenderer>().sprite = clawSprites[0];
		player.GetComponent<Rigidbody2D>().gravityScale = playerGravScale;
	}

	/// <summary>
	/// Accepts a step only if the target cell, rounded to whole numbers, matches an entry of field;
	/// for example, right(1) from (0,0) checks (1,0).
	/// </summary>
	private bool Move(int x, int y) {
		if (moveAnim != null) StopCoroutine(moveAnim);

		bool onField = false;
		foreach (var pos in field) {
			if (Mathf.RoundToInt(clawCurrentPos.x + x) == Mathf.RoundToInt(pos.x) &&
				Mathf.RoundToInt(clawCurrentPos.y + y) == Mathf.RoundToInt(pos.y)) {
				onField = true;
				break;
			}
		}
		if (onField) {
			// MoveAnim runs up to its first yield at once and reads clawCurrentPos then, so it
			// must start before the position is updated below.
			moveAnim = StartCoroutine(MoveAnim(x, y));
			clawCurrentPos.x += x;
			clawCurrentPos.y += y;
		}

		return onField;
	}

	private IEnumerator MoveAnim(int x, int y) {
		float t = 0f;

		Vector2 clCurPos = clawCurrentPos;
		Vector2 clNextPos;
		clNextPos.x = clawCurrentPos.x + x;
		clNextPos.y = clawCurrentPos.y + y;
		Vector3 realCurPos = clCurPos;
		Vector3 realNextPos = clNextPos;
		realCurPos.x *= cellSize.x;
		realCurPos.y *= cellSize.y;
		realNextPos.x *= cellSize.x;
		realNextPos.y *= cellSize.y;
		while (t < 1) {
			// The tween lasts secondsForOperation, the same time DoOperations waits per step, so
			// each tween ends before the next one starts.
			t += Time.deltaTime / secondsForOperation;
			claw.position = Vector3.Lerp(realCurPos + clawStartPos, realNextPos + clawStartPos, t);
			yield return null;
		}
		clCurPos = clNextPos;

		yield return null;
	}
}
