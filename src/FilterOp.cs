/*
 * Enums for filter combination kinds and operation kinds; only FType is marked serializable.
 */
using UnityEngine;

[System.Serializable]
public enum FType {@and,
	@or,
	xor,
	invert
	};


public enum OpType {
	/// <summary>
	/// Op shares value 0 with regular_op, so both compare equal.
	/// </summary>
	regular_op, Op = regular_op,
	switch_op
	};
