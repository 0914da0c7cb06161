/*
 * Runs one-shot delayed callbacks keyed by Timer.Key: SetTimer stores a task, and each Tick adds
 * Time.deltaTime to every task, then invokes each expired callback with its key as an int and
 * drops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timer {
    public enum Key {
        Multiple,
        Fever,
        EzCombo,
        AutoPlay,
        TimeHold
    }

    private SortedList<Key, Task> _tasks = new SortedList<Key, Task>();

    private List<Key> _idles = new List<Key>();

    public Timer() {
    }

    public void SetTimer(Key key, float duration, Action<int> action) {
        var task = new Task {
            started = Time.time,
            duration = duration,
            action = action,
            elapsed = 0
        };
        // Reusing a pending key replaces its task, restarting the countdown.
        _tasks[key] = task;
    }

    public void Tick() {
        foreach (var pair in _tasks) {
            pair.Value.elapsed += Time.deltaTime;

            if (pair.Value.expired) {
                pair.Value.action((int)pair.Key);
                // Keys are removed after the loop, since changing the SortedList during
                // enumeration would throw.
                _idles.Add(pair.Key);
            }
        }

        foreach (var key in _idles) {
            _tasks.Remove(key);
        }

        _idles.Clear();
    }

    private class Task {
        public float started;
        public float elapsed;
        public float duration;
        public Action<int> action;

        public bool expired {
            get { return duration < elapsed; }
        }
    }
}
