/*
 * Tracks energy recovery and friend energy exchange. energy_cd_stamp is the absolute time when the
 * next recovery is due. Changing it re-arms a one-shot timer through WakeupTimer. When that timer
 * fires, the model requests fresh energy data, and the reply sets the stamp again. check_mask bits
 * 1, 2 and 4 are one-shot flags: each matching reply handler updates its bubble only while its bit
 * is set, then clears the bit. Requests aimed at friends record the target uids in cache_opt.
 */
using System;
using System.Collections.Generic;

public class EnergyModel : Singleton<EnergyModel>
{
	private List<string> _cache_opt = new List<string>();

	private int _energy_cd_stamp;

	public int check_mask = 0;

	public int energy_cd_stamp
	{
		get
		{
			return this._energy_cd_stamp;
		}
		set
		{
			int oldStamp = this._energy_cd_stamp;
			this._energy_cd_stamp = value;
			if (this._energy_cd_stamp != oldStamp)
			{
				this.WakeupTimer(false);
			}
		}
	}

	public List<string> cache_opt
	{
		get
		{
			return this._cache_opt;
		}
	}

	/// <summary>
	/// Takes an object so it can serve as a TimerManager callback. Its argument is treated as true
	/// when the timer has fired and false for a re-arm. A re-arm first removes any pending
	/// callback, so only one timer stays live. It then schedules the remaining seconds, or zeroes a
	/// stamp that is already in the past. Example: a stamp of 1000 with the time now at 940
	/// schedules a 60-second timeout.
	/// </summary>
	private void WakeupTimer(object timeout)
	{
		bool timedOut = (bool)timeout;
		int nowTimeStamp = TimeUtil.GetNowTimeStamp();
		if (!timedOut)
		{
			TimerManager.RemoveTimeOut(new Action<object>(this.WakeupTimer));
			if (this._energy_cd_stamp > nowTimeStamp)
			{
				Logger.Log("[EnergyModel]: 设置计时器: cd={0}", new object[]
				{
					this._energy_cd_stamp - nowTimeStamp
				});
				TimerManager.SetTimeOut((float)(this._energy_cd_stamp - nowTimeStamp), new Action<object>(this.WakeupTimer), true, false);
			}
			else
			{
				// Writes the backing field rather than the property, so the setter does not
				// trigger another WakeupTimer call.
				this._energy_cd_stamp = 0;
			}
		}
		else
		{
			if (this._energy_cd_stamp != 0)
			{
				this._energy_cd_stamp = 0;
				// Bit 4 makes the coming rec_energy_recover reply check whether to light
				// EnergyFull.
				this.check_mask |= 4;
				this.Req_energy_info();
			}
		}
	}

	public void Req_energy_info()
	{
		NetLayer.Send(new protobuf.req_energy_recover());
	}

	public void Req_ask_list()
	{
		NetLayer.Send(new protobuf.req_energy_recover_friend_list());
	}

	public void Req_get_list()
	{
		NetLayer.Send(new protobuf.req_energy_fetch_list());
	}

	public void Req_send_list()
	{
		NetLayer.Send(new protobuf.req_energy_friend_wanted_list());
	}

	/// <summary>
	/// A null or empty uid sends a one-key request for every entry and leaves cache_opt empty.
	/// </summary>
	public void Req_get(string uid = null)
	{
		this._cache_opt.Clear();
		if (!string.IsNullOrEmpty(uid))
		{
			this._cache_opt.Add(uid);
		}
		NetLayer.Send(new protobuf.req_energy_fetch
		{
			nUID = uid,
			nOneKey = string.IsNullOrEmpty(uid)
		});
	}

	/// <summary>
	/// Null or empty input sends nothing and leaves cache_opt unchanged.
	/// </summary>
	public void Req_ask(string[] uids)
	{
		if (uids != null && uids.Length != 0)
		{
			this._cache_opt.Clear();
			this._cache_opt.AddRange(uids);
			protobuf.req_energy_friend_request req_energy_friend_request = new protobuf.req_energy_friend_request();
			req_energy_friend_request.nUID.AddRange(uids);
			NetLayer.Send(req_energy_friend_request);
		}
	}

	public void Req_send(string uid = null)
	{
		Driver.SendLogServer(3103, "赠送能量", new object[0]);
		this._cache_opt.Clear();
		if (!string.IsNullOrEmpty(uid))
		{
			this._cache_opt.Add(uid);
		}
		NetLayer.Send(new protobuf.req_energy_friend_wanted_send
		{
			nUID = uid,
			nOneKey = string.IsNullOrEmpty(uid)
		});
	}

	private static void Rec_energy_fetch_list(protobuf.rec_energy_fetch_list rmo)
	{
		// The |= followed by ^= clears bit 1 whatever its state. Example: a mask of 5 becomes 4.
		if ((Singleton<EnergyModel>.Instance.check_mask & 1) > 0)
		{
			Singleton<EnergyModel>.Instance.check_mask |= 1;
			Singleton<EnergyModel>.Instance.check_mask ^= 1;
			BubbleManager.SetBubble("EnergyGet", rmo.nFriendInf.Count > 0, true);
		}
	}

	private static void Rec_energy_friend_wanted_list(protobuf.rec_energy_friend_wanted_list rmo)
	{
		if ((Singleton<EnergyModel>.Instance.check_mask & 2) > 0)
		{
			Singleton<EnergyModel>.Instance.check_mask |= 2;
			Singleton<EnergyModel>.Instance.check_mask ^= 2;
			BubbleManager.SetBubble("EnergySend", rmo.nFriendInf.Count > 0, true);
		}
	}

	private static void Rec_energy_recover(protobuf.rec_energy_recover rmo)
	{
		if (PlayerSystem.playerData != null)
		{
			PlayerSystem.playerData.nEnergy = rmo.nEnergy;
			PlayerSystem.playerData.nEnergyLimit = rmo.nEnergyLimit;
			PlayerSystem.playerData.nNext = rmo.nNext;
			// The stamp becomes now plus nNext seconds only while energy is below the limit and
			// nNext is positive. Otherwise it becomes 0, and the setter's WakeupTimer call then
			// removes any pending timer.
			Singleton<EnergyModel>.Instance.energy_cd_stamp = ((rmo.nEnergy < rmo.nEnergyLimit && rmo.nNext > 0u) ? (TimeUtil.GetNowTimeStamp() + (int)rmo.nNext) : 0);
			if ((Singleton<EnergyModel>.Instance.check_mask & 4) > 0)
			{
				Singleton<EnergyModel>.Instance.check_mask |= 4;
				Singleton<EnergyModel>.Instance.check_mask ^= 4;
				if (PlayerSystem.playerData.nEnergy >= PlayerSystem.playerData.nEnergyLimit)
				{
					BubbleManager.SetBubble("EnergyFull", true, true);
				}
			}
		}
	}

	/// <summary>
	/// A type 1 tip lights EnergyGet and a type 2 tip lights EnergySend. Any other type is ignored.
	/// </summary>
	private static void Rec_energy_tips(protobuf.rec_energy_tips rmo)
	{
		if (rmo.nType == 1)
		{
			BubbleManager.SetBubble("EnergyGet", true, true);
		}
		else if (rmo.nType == 2)
		{
			BubbleManager.SetBubble("EnergySend", true, true);
		}
	}
}
