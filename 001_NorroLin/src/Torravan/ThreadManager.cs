/*
 * Runs callbacks on one background thread and hands completion back to the main thread. AddTask
 * queues work under a lock and wakes the worker, which takes tasks in FIFO order, one at a time,
 * and moves each to a finished list. Update then invokes one finished task's onFinish per frame.
 * Create must be used so that Init builds the lists, the lock object and the thread.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Threading;

namespace Torravan {
	public class ThreadManager : SingletonMono<ThreadManager> {
		public delegate void Callback(object param);
		
		private List<Task> taskList;
		private List<Task> taskListFinished;
		private Thread threadProcess;
		private AutoResetEvent wakeupEvent;
		private UnityEngine.Object syncObj;
		
		private Task execTask;

		public static ThreadManager Create(GameObject go) {
			ThreadManager ins = go.AddComponent<ThreadManager>();
			ins.Init();
			return ins;
		}

        public static void Log<T>(T item) {
        }
        public static void LogInfo<T>(T item)
        {
        }
        public static void LogWarning<T>(T item)
        {
        }
        public static void LogError<T>(T item) {
        }
        public static void LogFatal<T>(T item) {
        }
		
		public void AddTask(Callback onExec, Callback onFinish, object param) {
			Task task = new Task();
			task.onExec = onExec;
			task.onFinish = onFinish;
			task.param = param;
			
			lock(syncObj) {
				taskList.Add(task);
			}
			
			wakeupEvent.Set();
		}
		
		private class Task {
			public Callback onExec;
			public Callback onFinish;
			public object param;
		}
		
		private void Init() {
			taskList = new List<Task>();
			taskListFinished = new List<Task>();
			syncObj = new UnityEngine.Object();
			
			wakeupEvent = new AutoResetEvent(false);
			
			threadProcess = new Thread(ThreadProcess);
			threadProcess.IsBackground = true;
			threadProcess.Start();
		}
		
		private void ThreadProcess() {
			while(threadProcess != null) {
				Thread.Sleep(0);
				
				// タスクがあれば実行
				if(taskList.Count > 0) {
					lock(syncObj) {
						execTask = taskList[0];
						taskList.RemoveAt(0);
					}
					execTask.onExec(execTask.param);
					lock(syncObj) {
						taskListFinished.Add(execTask);
						execTask = null;
					}
				}
				else {
					// Blocks until AddTask or quit signals the event; an AutoResetEvent resets
					// itself after releasing one wait.
					wakeupEvent.WaitOne();
				}
			}
		}
		
		private void Update() {
			// At most one callback per frame, so three finished tasks take three frames.
			if(taskListFinished.Count > 0) {
				Task finishedTask;
				lock(syncObj) {
					finishedTask = taskListFinished[0];
					taskListFinished.RemoveAt(0);
				}

				if(finishedTask.onFinish != null) {
					finishedTask.onFinish(finishedTask.param);
				}
			}
		}
		
		private void OnApplicationQuit() {
			// The worker loops until the thread is let go on quit.
			threadProcess = null;
			// Wakes a waiting worker so it sees the null thread reference and leaves its loop.
			wakeupEvent.Set();
		}
	}
}
