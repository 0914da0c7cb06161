/*
 * Login progress states, implicitly numbered from zero, so the default is Not.
 */
using UnityEngine;

public enum LoginState {
	Not,
	Trying,
	Succeeded
}
