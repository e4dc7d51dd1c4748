/*
 * Copies a server birth message into a BornData, converting position and rotation, and maps camp
 * numbers to side numbers and back.
 */
using UnityEngine;
using gcode;

namespace client{
	public static class Converter{


		public static BornData toBornData(this com.syvanex.gclient.ScBorn bean){
			BornData data = new BornData();
			data.roleid = bean.roleid;
			data.pos = bean.pos.toVector3();
			data.quat = bean.quat.toQuatenion();
			data.actorid = bean.actorid;
			data.hp = bean.hp;
			data.ac = bean.ac;
			data.hpmax = bean.fullhp;
			data.acmax = bean.fullac;
			data.sapihp = bean.sapihp;
			data.stars = bean.starscore;

			data.equipmap = bean.equipmap;
			data.mainbullet = bean.mainbullet;
			data.minorbullet = bean.minorbullet;

			return data;
		}


		public static int Camp2Side(int camp){
			if( camp == 1)
				return 1;
			if( camp == 2)
				return 2;
			// Any camp other than 1 or 2 maps to side 4, e.g. camp 3 gives 4.
			return 4;
		}
		
		public static int Side2Camp(int side){
			if( side == 1)
				return 1;
			if( side == 2)
				return 2;
			// Any side other than 1 or 2 maps to camp 3, so side 4 returns 3.
			return 3;
		}
	}
}
