/*
 * Formats query text in native memory. The format and each string value are copied into unmanaged
 * ANSI buffers, and their pointers are passed with m_proxy_handle to Module.MPrintf; the native
 * result is then copied back into a managed string. Control runs from the count guard to the
 * conversion of the format into mar0. From there it enters a switch with one hand-written call per
 * value count, and then moves to the copy-out, Module.FreeMemory on the native result and
 * FreeHGlobal on mar0. Apart from the arguments, the only state read is the instance field
 * m_proxy_handle, which is used by both native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SQLiteNET
{
	public partial class DataBase
	{
		/// <summary>
		/// Builds query text by passing the format string and each value as ANSI C strings, through
		/// m_proxy_handle, to Module.MPrintf, then copying the returned text into a managed string. Par
		/// may hold 0 to 50 values. With 51 or more, the method returns null before any conversion,
		/// so that path allocates no unmanaged memory and makes no native call.
		/// </summary>
		public unsafe string vmPrintf(string SQL_Query, params string[] Par)
		{
			// SQL_Query - SQL query format string. At most 50 parameters
			// Par  - parameters of the SQL query

			if(Par.Length > 50)
				return null;
			
			// p is null only until the switch runs. The guard above limits Par.Length to 0 through
			// 50, and an array length is never negative, so exactly one case runs and assigns p
			// before the copy below reads it. An explicit null passed as the whole Par array would
			// already have thrown at Par.Length in the guard.
			sbyte* p = null;
			
			// Converting SQL_Query to an unmanaged ANSI string
			IntPtr mar0 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(SQL_Query);
			// q is the raw byte view of mar0 that every branch passes as the format argument. mar0
			// itself is kept so the same block can go to FreeHGlobal once the native result has
			// been copied. A null SQL_Query makes StringToHGlobalAnsi return IntPtr.Zero, so q
			// would then be a null pointer.
			sbyte* q = (sbyte*)mar0.ToPointer();

			// The method dispatches on the exact count rather than looping, because a C# call site
			// has a fixed number of arguments, so each count from 0 to 50 spells out its own
			// MPrintf call. No default section is needed, since the guard has already turned away
			// every count above 50.
			switch (Par.Length)
			{
				// With no values, the format goes to MPrintf alone. Nothing in this method
				// inspects SQL_Query, so making the format's placeholders match Par.Length is left
				// to the caller.
				case 0: p = Module.MPrintf(m_proxy_handle, q); break;
				// One value. Its copy goes into mar1, the only local in the switch whose name has
				// no underscore, and with a single element there is no ordering to keep.
				case 1:
					// A null Par[0] makes StringToHGlobalAnsi return IntPtr.Zero, so MPrintf would
					// then receive a null pointer in the value position instead of a text.
					IntPtr mar1 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);

					// MPrintf receives three arguments here: the handle, the format pointer q, and
					// the pointer to the copy of Par[0].
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar1.ToPointer());
					break;
				// Two values. Locals declared in any case share the scope of the whole switch
				// block, so each branch needs names no other branch uses, and the numbering runs
				// on from case to case. Branch N uses mar_(N(N−1)/2) through mar_(N(N+1)/2 − 1);
				// here that is mar_1 and mar_2.
				case 2:
					// From this branch on, conversion starts at the highest index: mar_1 holds
					// Par[1] and mar_2 holds Par[0]. Within the branch, variable number plus Par
					// index is 2 on both lines.
					IntPtr mar_1 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_2 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);

					// Arguments go in array order, mar_2 (Par[0]) then mar_1 (Par[1]), so the
					// reversed conversion order above does not change which value fills which
					// position.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_2.ToPointer(), (sbyte*)mar_1.ToPointer());
					break;
				// Three values take mar_3, mar_4 and mar_5, carrying on from case 2's mar_2; with
				// the format, four ANSI buffers exist when MPrintf runs.
				case 3:
					// mar_3 holds Par[2], mar_4 holds Par[1] and mar_5 holds Par[0], so variable
					// number plus index is 5 on every line of this branch.
					IntPtr mar_3 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_4 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_5 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Passed as mar_5, mar_4, mar_3, so Par[0] fills the first value position
					// after q and Par[2] fills the third.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_5.ToPointer(),
						(sbyte*)mar_4.ToPointer(), (sbyte*)mar_3.ToPointer());
					break;
				// Four values take mar_6 through mar_9, which matches the naming rule 4·3/2 = 6 up
				// to 4·5/2 − 1 = 9.
				case 4:
					// mar_6 takes the last value, Par[3]. In this branch a variable's number plus
					// its Par index always equals 9, so mar_7 is Par[2], mar_8 is Par[1] and mar_9
					// is Par[0].
					IntPtr mar_6 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_7 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_8 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_9 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Passed as mar_9, mar_8, mar_7, mar_6, which is Par[0] through Par[3] in
					// array order. Only this argument order decides which value fills which
					// position, not the order of the conversions above.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_9.ToPointer(),	(sbyte*)mar_8.ToPointer(), (sbyte*)mar_7.ToPointer(),(sbyte*)mar_6.ToPointer() );
					break;
				// Five values use mar_10 to mar_14, five fresh names because every switch section
				// shares one declaration scope. The call below receives seven arguments: the
				// handle, q and five value pointers.
				case 5:
					// The first conversion is for the highest index, Par[4]. Each later line steps
					// the index down by one and the variable number up by one, keeping their sum
					// at 14 until mar_14 gets Par[0].
					IntPtr mar_10 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_11 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_12 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_13 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_14 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The call lists mar_14 (Par[0]) right after q and mar_10 (Par[4]) last, so
					// the values reach MPrintf in the order the caller passed them to vmPrintf.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_14.ToPointer(), (sbyte*)mar_13.ToPointer(), (sbyte*)mar_12.ToPointer(),(sbyte*)mar_11.ToPointer(), (sbyte*)mar_10.ToPointer() );
					break;
				// Six values take mar_15 to mar_20, continuing after case 5's last name, mar_14;
				// with the format, seven ANSI buffers are allocated in this branch.
				case 6:
					// Converting Par[5] first and Par[0] last leaves mar_20 holding the first
					// value. In this branch the variable number plus the Par index is 20 on every
					// line, for example mar_17 with Par[3].
					IntPtr mar_15 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_16 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_17 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_18 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_19 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_20 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Six value pointers follow q, from mar_20 (Par[0]) on the first line to
					// mar_15 (Par[5]) at the end of the second. A format with six placeholders is
					// therefore filled left to right from Par[0].
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_20.ToPointer(), (sbyte*)mar_19.ToPointer(),
						(sbyte*)mar_18.ToPointer(),(sbyte*)mar_17.ToPointer(),(sbyte*)mar_16.ToPointer(),(sbyte*)mar_15.ToPointer() );
					break;
				// Seven values take mar_21 through mar_27; by the formula N(N−1)/2 the first name
				// is 7·6/2 = 21, and the last is 21 + 6 = 27.
				case 7:
					// mar_21 holds Par[6], and the sum of number and index is 27 throughout, so
					// the middle value Par[3] sits in mar_24.
					IntPtr mar_21 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_22 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_23 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_24 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_25 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_26 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_27 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Argument order mar_27, mar_26, …, mar_21 restores Par[0] through Par[6]. A
					// value in Par[k] becomes the (k+1)-th argument after the format, so Par[3] is
					// the fourth.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_27.ToPointer(), (sbyte*)mar_26.ToPointer(), (sbyte*)mar_25.ToPointer(),
						(sbyte*)mar_24.ToPointer(), (sbyte*)mar_23.ToPointer(), (sbyte*)mar_22.ToPointer(), (sbyte*)mar_21.ToPointer());
					break;
				// Eight values use mar_28 through mar_35, which means eight names and eight
				// separate unmanaged buffers, one per element of Par.
				case 8:
					// The top index, Par[7], goes to mar_28. Number plus index stays 35, so Par[4]
					// is mar_31 and Par[0] is mar_35.
					IntPtr mar_28 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_29 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_30 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_31 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_32 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_33 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_34 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_35 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The first line of arguments carries Par[0] to Par[3] (mar_35 down to
					// mar_32), and the continuation carries Par[4] to Par[7] (mar_31 down to
					// mar_28).
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_35.ToPointer(), (sbyte*)mar_34.ToPointer(), (sbyte*)mar_33.ToPointer(), (sbyte*)mar_32.ToPointer(),
						(sbyte*)mar_31.ToPointer(), (sbyte*)mar_30.ToPointer(), (sbyte*)mar_29.ToPointer(), (sbyte*)mar_28.ToPointer());
					break;
				// Nine values use mar_36 to mar_44; 9·8/2 = 36 gives the first name and 36 + 9 − 1
				// = 44 gives the last.
				case 9:
					// Par[8] goes into mar_36 first. In this branch the sum is 44, which places
					// Par[5] in mar_39 and Par[1] in mar_43.
					IntPtr mar_36 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_37 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_38 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_39 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_40 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_41 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_42 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_43 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_44 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_44 down to mar_41 supply Par[0] to Par[3] on the first line, then mar_40
					// down to mar_36 supply Par[4] to Par[8], so all nine positions keep the
					// caller's order.
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_44.ToPointer(), (sbyte*)mar_43.ToPointer(), (sbyte*)mar_42.ToPointer(), (sbyte*)mar_41.ToPointer(),
						(sbyte*)mar_40.ToPointer(), (sbyte*)mar_39.ToPointer(), (sbyte*)mar_38.ToPointer(), (sbyte*)mar_37.ToPointer(), (sbyte*)mar_36.ToPointer());
					break;
				// Ten values take mar_45 through mar_54. Counting the format, eleven ANSI copies
				// exist at the moment of the MPrintf call in this branch.
				case 10:
					// mar_45 receives Par[9], and number plus index is 54 on each line, so Par[5]
					// is mar_49 and Par[0] is mar_54.
					IntPtr mar_45 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_46 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_47 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_48 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_49 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_50 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_51 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_52 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_53 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_54 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments span three lines: mar_54 to mar_52 (Par[0]–Par[2]), mar_51 to
					// mar_48 (Par[3]–Par[6]) and mar_47 to mar_45 (Par[7]–Par[9]).
					p = Module.MPrintf(m_proxy_handle, q, (sbyte*)mar_54.ToPointer(), (sbyte*)mar_53.ToPointer(), (sbyte*)mar_52.ToPointer(),
						(sbyte*)mar_51.ToPointer(), (sbyte*)mar_50.ToPointer(), (sbyte*)mar_49.ToPointer(), (sbyte*)mar_48.ToPointer(),
						(sbyte*)mar_47.ToPointer(), (sbyte*)mar_46.ToPointer(), (sbyte*)mar_45.ToPointer());
					break;
				// Eleven values are converted into mar_55 through mar_65, picking up right after
				// case 10's mar_54.
				case 11:
					// The first conversion handles Par[10]. With a constant sum of 65, Par[6]
					// lands in mar_59 and Par[2] in mar_63.
					IntPtr mar_55 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_56 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_57 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_58 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_59 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_60 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_61 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_62 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_63 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_64 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_65 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_65 (Par[0]) leads and mar_55 (Par[10]) closes the list, so the eleventh
					// placeholder in the format pairs with the last element of Par.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_65.ToPointer(),(sbyte*)mar_64.ToPointer(),(sbyte*)mar_63.ToPointer(),
						(sbyte*)mar_62.ToPointer(),(sbyte*)mar_61.ToPointer(),(sbyte*)mar_60.ToPointer(),(sbyte*)mar_59.ToPointer(),
						(sbyte*)mar_58.ToPointer(),(sbyte*)mar_57.ToPointer(),(sbyte*)mar_56.ToPointer(),(sbyte*)mar_55.ToPointer() );
					break;
				// Twelve values use mar_66 through mar_77, twelve names running from 12·11/2 = 66
				// up to 66 + 11 = 77.
				case 12:
					// mar_66 gets Par[11]. Since number plus index is 77 here, Par[7] is in mar_70
					// and Par[0] is in mar_77.
					IntPtr mar_66 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_67 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_68 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_69 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_70 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_71 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_72 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_73 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_74 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_75 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_76 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_77 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments after q read mar_77 down to mar_66, that is Par[0] up to
					// Par[11]. They are spread over four source lines holding three, four, four
					// and one pointer.
					p = Module.MPrintf(m_proxy_handle,q,(sbyte*)mar_77.ToPointer(),(sbyte*)mar_76.ToPointer(),(sbyte*)mar_75.ToPointer(),
						(sbyte*)mar_74.ToPointer(),(sbyte*)mar_73.ToPointer(),(sbyte*)mar_72.ToPointer(),(sbyte*)mar_71.ToPointer(),
						(sbyte*)mar_70.ToPointer(),(sbyte*)mar_69.ToPointer(),(sbyte*)mar_68.ToPointer(),(sbyte*)mar_67.ToPointer(),
						(sbyte*)mar_66.ToPointer() );
					break;
				// Thirteen values take mar_78 through mar_90; with the format, fourteen ANSI
				// buffers are allocated before the call.
				case 13:
					// Conversion starts with Par[12] in mar_78. The sum of variable number and
					// index is 90, so Par[6] is mar_84.
					IntPtr mar_78 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_79 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_80 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_81 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_82 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_83 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_84 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_85 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_86 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_87 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_88 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_89 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_90 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_90 to mar_78 are passed in falling number order, which is rising Par
					// order, so the thirteenth value position after q takes Par[12].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_90.ToPointer(),(sbyte*)mar_89.ToPointer(),(sbyte*)mar_88.ToPointer(),
						(sbyte*)mar_87.ToPointer(),(sbyte*)mar_86.ToPointer(),(sbyte*)mar_85.ToPointer(),(sbyte*)mar_84.ToPointer(),
						(sbyte*)mar_83.ToPointer(),(sbyte*)mar_82.ToPointer(),(sbyte*)mar_81.ToPointer(),(sbyte*)mar_80.ToPointer(),
						(sbyte*)mar_79.ToPointer(),(sbyte*)mar_78.ToPointer() );
					break;
				// Fourteen values take mar_91 through mar_104, from 14·13/2 = 91 onward.
				case 14:
					// Par[13] goes to mar_91. Number plus index stays 104, so Par[9] is in mar_95
					// and Par[4] is in mar_100.
					IntPtr mar_91 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_92 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_93 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_94 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_95 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_96 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_97 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_98 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_99 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_100 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_101 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_102 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_103 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_104 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The list opens with mar_104, mar_103, mar_102 (Par[0]–Par[2]) and ends with
					// mar_93, mar_92, mar_91 (Par[11]–Par[13]).
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_104.ToPointer(),(sbyte*)mar_103.ToPointer(),(sbyte*)mar_102.ToPointer(),
						(sbyte*)mar_101.ToPointer(),(sbyte*)mar_100.ToPointer(),(sbyte*)mar_99.ToPointer(),(sbyte*)mar_98.ToPointer(),
						(sbyte*)mar_97.ToPointer(),(sbyte*)mar_96.ToPointer(),(sbyte*)mar_95.ToPointer(),(sbyte*)mar_94.ToPointer(),
						(sbyte*)mar_93.ToPointer(),(sbyte*)mar_92.ToPointer(),(sbyte*)mar_91.ToPointer() );
					break;
				// Names mar_105 through mar_119 are used here, running from 15·14/2 = 105 to 105 +
				// 14 = 119.
				case 15:	// 15 parameters
					// Par[14] is copied first into mar_105. In this branch variable number plus
					// index is 119, which puts Par[7] in mar_112.
					IntPtr mar_105 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_106 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_107 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_108 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_109 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_110 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_111 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_112 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_113 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_114 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_115 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_116 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_117 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_118 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_119 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Fifteen value pointers follow q in Par order, from mar_119 (Par[0]) to
					// mar_105 (Par[14]), on source lines of three, four, four and four.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_119.ToPointer(),(sbyte*)mar_118.ToPointer(),(sbyte*)mar_117.ToPointer(),
						(sbyte*)mar_116.ToPointer(),(sbyte*)mar_115.ToPointer(),(sbyte*)mar_114.ToPointer(),(sbyte*)mar_113.ToPointer(),
						(sbyte*)mar_112.ToPointer(),(sbyte*)mar_111.ToPointer(),(sbyte*)mar_110.ToPointer(),(sbyte*)mar_109.ToPointer(),
						(sbyte*)mar_108.ToPointer(),(sbyte*)mar_107.ToPointer(),(sbyte*)mar_106.ToPointer(),(sbyte*)mar_105.ToPointer() );
					break;
				// Sixteen values use mar_120 through mar_135; the call below passes eighteen
				// arguments in all.
				case 16:
					// mar_120 receives Par[15]. The constant sum of 135 gives Par[10] in mar_125
					// and Par[0] in mar_135.
					IntPtr mar_120 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_121 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_122 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_123 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_124 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_125 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_126 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_127 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_128 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_129 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_130 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_131 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_132 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_133 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_134 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_135 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Argument order runs from mar_135 down to mar_120, so Par[0] is first after q
					// and Par[15] is passed alone on the final line.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_135.ToPointer(),(sbyte*)mar_134.ToPointer(),(sbyte*)mar_133.ToPointer(),
						(sbyte*)mar_132.ToPointer(),(sbyte*)mar_131.ToPointer(),(sbyte*)mar_130.ToPointer(),(sbyte*)mar_129.ToPointer(),
						(sbyte*)mar_128.ToPointer(),(sbyte*)mar_127.ToPointer(),(sbyte*)mar_126.ToPointer(),(sbyte*)mar_125.ToPointer(),
						(sbyte*)mar_124.ToPointer(),(sbyte*)mar_123.ToPointer(),(sbyte*)mar_122.ToPointer(),(sbyte*)mar_121.ToPointer(),
						(sbyte*)mar_120.ToPointer());
					break;
				// Seventeen values take mar_136 through mar_152, starting at 17·16/2 = 136.
				case 17:
					// The first conversion puts Par[16] into mar_136. With number plus index fixed
					// at 152, Par[8] sits in mar_144.
					IntPtr mar_136 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_137 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_138 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_139 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_140 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_141 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_142 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_143 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_144 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_145 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_146 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_147 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_148 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_149 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_150 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_151 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_152 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The call ends with mar_137 and mar_136, which are Par[15] and Par[16]. The
					// first argument after q, mar_152, is Par[0].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_152.ToPointer(),(sbyte*)mar_151.ToPointer(),(sbyte*)mar_150.ToPointer(),
						(sbyte*)mar_149.ToPointer(),(sbyte*)mar_148.ToPointer(),(sbyte*)mar_147.ToPointer(),(sbyte*)mar_146.ToPointer(),
						(sbyte*)mar_145.ToPointer(),(sbyte*)mar_144.ToPointer(),(sbyte*)mar_143.ToPointer(),(sbyte*)mar_142.ToPointer(),
						(sbyte*)mar_141.ToPointer(),(sbyte*)mar_140.ToPointer(),(sbyte*)mar_139.ToPointer(),(sbyte*)mar_138.ToPointer(),
						(sbyte*)mar_137.ToPointer(),(sbyte*)mar_136.ToPointer());
					break;
				// Eighteen values use mar_153 through mar_170; with the format, nineteen ANSI
				// copies exist during the call.
				case 18:
					// Par[17] goes to mar_153. The sum is 170, so Par[9] is mar_161 and Par[1] is
					// mar_169.
					IntPtr mar_153 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_154 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_155 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_156 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_157 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_158 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_159 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_160 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_161 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_162 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_163 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_164 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_165 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_166 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_167 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_168 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_169 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_170 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_170 to mar_153 appear in descending order, matching Par[0] to Par[17],
					// and the last line carries Par[15], Par[16] and Par[17].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_170.ToPointer(),(sbyte*)mar_169.ToPointer(),(sbyte*)mar_168.ToPointer(),
						(sbyte*)mar_167.ToPointer(),(sbyte*)mar_166.ToPointer(),(sbyte*)mar_165.ToPointer(),(sbyte*)mar_164.ToPointer(),
						(sbyte*)mar_163.ToPointer(),(sbyte*)mar_162.ToPointer(),(sbyte*)mar_161.ToPointer(),(sbyte*)mar_160.ToPointer(),
						(sbyte*)mar_159.ToPointer(),(sbyte*)mar_158.ToPointer(),(sbyte*)mar_157.ToPointer(),(sbyte*)mar_156.ToPointer(),
						(sbyte*)mar_155.ToPointer(),(sbyte*)mar_154.ToPointer(),(sbyte*)mar_153.ToPointer());
					break;
				// Nineteen values take mar_171 through mar_189, starting at 19·18/2 = 171.
				case 19:
					// mar_171 holds Par[18], and number plus index is 189 throughout, for example
					// Par[10] in mar_179.
					IntPtr mar_171 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_172 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_173 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_174 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_175 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_176 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_177 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_178 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_179 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_180 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_181 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_182 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_183 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_184 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_185 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_186 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_187 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_188 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_189 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Nineteen pointers follow q, from mar_189 (Par[0]) to mar_171 (Par[18]). The
					// final line carries Par[15] to Par[18] through mar_174 down to mar_171.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_189.ToPointer(),(sbyte*)mar_188.ToPointer(),(sbyte*)mar_187.ToPointer(),
						(sbyte*)mar_186.ToPointer(),(sbyte*)mar_185.ToPointer(),(sbyte*)mar_184.ToPointer(),(sbyte*)mar_183.ToPointer(),
						(sbyte*)mar_182.ToPointer(),(sbyte*)mar_181.ToPointer(),(sbyte*)mar_180.ToPointer(),(sbyte*)mar_179.ToPointer(),
						(sbyte*)mar_178.ToPointer(),(sbyte*)mar_177.ToPointer(),(sbyte*)mar_176.ToPointer(),(sbyte*)mar_175.ToPointer(),
						(sbyte*)mar_174.ToPointer(),(sbyte*)mar_173.ToPointer(),(sbyte*)mar_172.ToPointer(),(sbyte*)mar_171.ToPointer());
					break;
				// Twenty values use mar_190 through mar_209, but unlike the earlier branches, the
				// first three names are not assigned in numeric order.
				case 20:
					// mar_192 takes Par[19], mar_191 takes Par[18] and mar_190 takes Par[17]. For
					// these three, the number-plus-index rule of the other branches does not hold:
					// 190 + 17 = 207, not 209.
					IntPtr mar_192 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_191 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_190 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					// From mar_193 onward the usual pattern resumes: mar_193 holds Par[16], and
					// number plus index is 209 all the way down to mar_209 with Par[0].
					IntPtr mar_193 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_194 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_195 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_196 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_197 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_198 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_199 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_200 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_201 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_202 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_203 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_204 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_205 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_206 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_207 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_208 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_209 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The tail of the list is mar_193, mar_190, mar_191, mar_192, that is Par[16],
					// Par[17], Par[18], Par[19], so the arguments still follow Par order despite
					// the naming. Reordering these four names would swap values in the formatted
					// text.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_209.ToPointer(),(sbyte*)mar_208.ToPointer(),(sbyte*)mar_207.ToPointer(),
						(sbyte*)mar_206.ToPointer(),(sbyte*)mar_205.ToPointer(),(sbyte*)mar_204.ToPointer(),(sbyte*)mar_203.ToPointer(),
						(sbyte*)mar_202.ToPointer(),(sbyte*)mar_201.ToPointer(),(sbyte*)mar_200.ToPointer(),(sbyte*)mar_199.ToPointer(),
						(sbyte*)mar_198.ToPointer(),(sbyte*)mar_197.ToPointer(),(sbyte*)mar_196.ToPointer(),(sbyte*)mar_195.ToPointer(),
						(sbyte*)mar_194.ToPointer(),(sbyte*)mar_193.ToPointer(),(sbyte*)mar_190.ToPointer(),(sbyte*)mar_191.ToPointer(),
						(sbyte*)mar_192.ToPointer());
					break;
				// Twenty-one values use mar_210 through mar_230, with the first three named out of
				// numeric order, as in case 20.
				case 21:
					// mar_212 holds Par[20], mar_211 holds Par[19] and mar_210 holds Par[18].
					IntPtr mar_212 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_211 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_210 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					// mar_213 takes Par[17]. From here on, number plus index is 230, ending with
					// mar_230 as Par[0].
					IntPtr mar_213 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_214 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_215 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_216 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_217 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_218 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_219 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_220 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_221 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_222 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_223 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_224 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_225 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_226 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_227 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_228 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_229 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_230 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The list closes with mar_213, mar_210, mar_211, mar_212, which is Par[17]
					// through Par[20]. The first argument after q, mar_230, is Par[0].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_230.ToPointer(),(sbyte*)mar_229.ToPointer(),(sbyte*)mar_228.ToPointer(),
						(sbyte*)mar_227.ToPointer(),(sbyte*)mar_226.ToPointer(),(sbyte*)mar_225.ToPointer(),(sbyte*)mar_224.ToPointer(),
						(sbyte*)mar_223.ToPointer(),(sbyte*)mar_222.ToPointer(),(sbyte*)mar_221.ToPointer(),(sbyte*)mar_220.ToPointer(),
						(sbyte*)mar_219.ToPointer(),(sbyte*)mar_218.ToPointer(),(sbyte*)mar_217.ToPointer(),(sbyte*)mar_216.ToPointer(),
						(sbyte*)mar_215.ToPointer(),(sbyte*)mar_214.ToPointer(),(sbyte*)mar_213.ToPointer(),(sbyte*)mar_210.ToPointer(),
						(sbyte*)mar_211.ToPointer(), (sbyte*)mar_212.ToPointer());
					break;
				// Twenty-two values take mar_231 through mar_252, and the names are assigned in
				// plain order again.
				case 22:
					// Par[21] goes into mar_231, and the sum of 252 then places Par[11] in
					// mar_241.
					IntPtr mar_231 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_232 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_233 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_234 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_235 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_236 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_237 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_238 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_239 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_240 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_241 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_242 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_243 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_244 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_245 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_246 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_247 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_248 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_249 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_250 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_251 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_252 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments run from mar_252 (Par[0]) to mar_231 (Par[21]) in descending
					// name order. Counting the handle and q, the call receives 24 arguments.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_252.ToPointer(),(sbyte*)mar_251.ToPointer(),(sbyte*)mar_250.ToPointer(),
						(sbyte*)mar_249.ToPointer(),(sbyte*)mar_248.ToPointer(),(sbyte*)mar_247.ToPointer(),(sbyte*)mar_246.ToPointer(),
						(sbyte*)mar_245.ToPointer(),(sbyte*)mar_244.ToPointer(),(sbyte*)mar_243.ToPointer(),(sbyte*)mar_242.ToPointer(),
						(sbyte*)mar_241.ToPointer(),(sbyte*)mar_240.ToPointer(),(sbyte*)mar_239.ToPointer(),(sbyte*)mar_238.ToPointer(),
						(sbyte*)mar_237.ToPointer(),(sbyte*)mar_236.ToPointer(),(sbyte*)mar_235.ToPointer(),(sbyte*)mar_234.ToPointer(),
						(sbyte*)mar_233.ToPointer(),(sbyte*)mar_232.ToPointer(),(sbyte*)mar_231.ToPointer());
					break;
				// Twenty-three values use mar_253 through mar_275, starting at 23·22/2 = 253.
				case 23:
					// mar_253 holds Par[22]. The constant sum of 275 puts Par[12] in mar_263 and
					// Par[2] in mar_273.
					IntPtr mar_253 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_254 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_255 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_256 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_257 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_258 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_259 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_260 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_261 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_262 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_263 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_264 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_265 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_266 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_267 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_268 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_269 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_270 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_271 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_272 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_273 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_274 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_275 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments run from mar_275 (Par[0]) to mar_253 (Par[22]). The last
					// source line passes Par[19] to Par[22] through mar_256, mar_255, mar_254 and
					// mar_253.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_275.ToPointer(),(sbyte*)mar_274.ToPointer(),(sbyte*)mar_273.ToPointer(),
						(sbyte*)mar_272.ToPointer(),(sbyte*)mar_271.ToPointer(),(sbyte*)mar_270.ToPointer(),(sbyte*)mar_269.ToPointer(),
						(sbyte*)mar_268.ToPointer(),(sbyte*)mar_267.ToPointer(),(sbyte*)mar_266.ToPointer(),(sbyte*)mar_265.ToPointer(),
						(sbyte*)mar_264.ToPointer(),(sbyte*)mar_263.ToPointer(),(sbyte*)mar_262.ToPointer(),(sbyte*)mar_261.ToPointer(),
						(sbyte*)mar_260.ToPointer(),(sbyte*)mar_259.ToPointer(),(sbyte*)mar_258.ToPointer(),(sbyte*)mar_257.ToPointer(),
						(sbyte*)mar_256.ToPointer(), (sbyte*)mar_255.ToPointer(),(sbyte*)mar_254.ToPointer(), (sbyte*)mar_253.ToPointer());
					break;
				// Twenty-four values take mar_276 through mar_299; with the format, twenty-five
				// ANSI buffers exist when MPrintf runs.
				case 24:
					
					// Par[23] goes to mar_276 first. In this branch number plus index equals 299,
					// so Par[16] is mar_283.
					IntPtr mar_276 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_277 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_278 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_279 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_280 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_281 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_282 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_283 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_284 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_285 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_286 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_287 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_288 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_289 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_290 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_291 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_292 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_293 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_294 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_295 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_296 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_297 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_298 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_299 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_299 down to mar_276 is Par[0] up to Par[23], and the single pointer on
					// the closing line, mar_276, is the last value.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_299.ToPointer(),(sbyte*)mar_298.ToPointer(),(sbyte*)mar_297.ToPointer(),
						(sbyte*)mar_296.ToPointer(),(sbyte*)mar_295.ToPointer(),(sbyte*)mar_294.ToPointer(),(sbyte*)mar_293.ToPointer(),
						(sbyte*)mar_292.ToPointer(),(sbyte*)mar_291.ToPointer(),(sbyte*)mar_290.ToPointer(),(sbyte*)mar_289.ToPointer(),
						(sbyte*)mar_288.ToPointer(),(sbyte*)mar_287.ToPointer(),(sbyte*)mar_286.ToPointer(),(sbyte*)mar_285.ToPointer(),
						(sbyte*)mar_284.ToPointer(),(sbyte*)mar_283.ToPointer(),(sbyte*)mar_282.ToPointer(),(sbyte*)mar_281.ToPointer(),
						(sbyte*)mar_280.ToPointer(), (sbyte*)mar_279.ToPointer(),(sbyte*)mar_278.ToPointer(), (sbyte*)mar_277.ToPointer(),
						(sbyte*)mar_276.ToPointer());
					break;
				// Twenty-five values use mar_300 through mar_324, starting at 25·24/2 = 300.
				case 25:
					
					// mar_300 receives Par[24]. The sum is 324, which gives Par[12] in mar_312.
					IntPtr mar_300 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_301 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_302 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_303 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_304 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_305 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_306 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_307 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_308 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_309 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_310 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_311 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_312 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_313 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_314 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_315 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_316 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_317 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_318 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_319 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_320 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_321 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_322 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_323 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_324 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The value pointers follow in Par order from mar_324 to mar_300, and the
					// closing line's mar_301 and mar_300 are Par[23] and Par[24].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_324.ToPointer(),(sbyte*)mar_323.ToPointer(),(sbyte*)mar_322.ToPointer(),
						(sbyte*)mar_321.ToPointer(),(sbyte*)mar_320.ToPointer(),(sbyte*)mar_319.ToPointer(),(sbyte*)mar_318.ToPointer(),
						(sbyte*)mar_317.ToPointer(),(sbyte*)mar_316.ToPointer(),(sbyte*)mar_315.ToPointer(),(sbyte*)mar_314.ToPointer(),
						(sbyte*)mar_313.ToPointer(),(sbyte*)mar_312.ToPointer(),(sbyte*)mar_311.ToPointer(),(sbyte*)mar_310.ToPointer(),
						(sbyte*)mar_309.ToPointer(),(sbyte*)mar_308.ToPointer(),(sbyte*)mar_307.ToPointer(),(sbyte*)mar_306.ToPointer(),
						(sbyte*)mar_305.ToPointer(), (sbyte*)mar_304.ToPointer(),(sbyte*)mar_303.ToPointer(), (sbyte*)mar_302.ToPointer(),
						(sbyte*)mar_301.ToPointer(),(sbyte*)mar_300.ToPointer());
					break;
				// Twenty-six values take mar_325 through mar_350.
				case 26:

					// Par[25] goes into mar_325. Number plus index is 350 on every line, so
					// Par[13] is mar_337.
					IntPtr mar_325 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_326 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_327 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_328 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_329 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_330 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_331 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_332 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_333 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_334 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_335 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_336 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_337 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_338 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_339 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_340 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_341 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_342 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_343 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_344 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_345 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_346 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_347 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_348 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_349 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_350 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_350 (Par[0]) comes first after q and mar_325 (Par[25]) comes last. The
					// 26 value arguments plus the handle and format make 28 in the call.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_350.ToPointer(),(sbyte*)mar_349.ToPointer(),(sbyte*)mar_348.ToPointer(),
						(sbyte*)mar_347.ToPointer(),(sbyte*)mar_346.ToPointer(),(sbyte*)mar_345.ToPointer(),(sbyte*)mar_344.ToPointer(),
						(sbyte*)mar_343.ToPointer(),(sbyte*)mar_342.ToPointer(),(sbyte*)mar_341.ToPointer(),(sbyte*)mar_340.ToPointer(),
						(sbyte*)mar_339.ToPointer(),(sbyte*)mar_338.ToPointer(),(sbyte*)mar_337.ToPointer(),(sbyte*)mar_336.ToPointer(),
						(sbyte*)mar_335.ToPointer(),(sbyte*)mar_334.ToPointer(),(sbyte*)mar_333.ToPointer(),(sbyte*)mar_332.ToPointer(),
						(sbyte*)mar_331.ToPointer(), (sbyte*)mar_330.ToPointer(),(sbyte*)mar_329.ToPointer(), (sbyte*)mar_328.ToPointer(),
						(sbyte*)mar_327.ToPointer(),(sbyte*)mar_326.ToPointer(),(sbyte*)mar_325.ToPointer() );
					break;
				// Twenty-seven values take mar_351 through mar_377, starting at 27·26/2 = 351.
				case 27:
					
					// mar_351 gets Par[26]. With a sum of 377, Par[20] is mar_357 and Par[5] is
					// mar_372.
					IntPtr mar_351 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_352 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_353 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_354 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_355 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_356 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_357 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_358 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_359 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_360 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_361 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_362 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_363 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_364 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_365 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_366 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_367 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_368 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_369 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_370 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_371 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_372 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_373 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_374 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_375 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_376 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_377 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Par[0] to Par[26] reach MPrintf as mar_377 down to mar_351. The final line's
					// four pointers, mar_354 to mar_351, are Par[23] to Par[26].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_377.ToPointer(),(sbyte*)mar_376.ToPointer(),(sbyte*)mar_375.ToPointer(),
						(sbyte*)mar_374.ToPointer(),(sbyte*)mar_373.ToPointer(),(sbyte*)mar_372.ToPointer(),(sbyte*)mar_371.ToPointer(),
						(sbyte*)mar_370.ToPointer(),(sbyte*)mar_369.ToPointer(),(sbyte*)mar_368.ToPointer(),(sbyte*)mar_367.ToPointer(),
						(sbyte*)mar_366.ToPointer(),(sbyte*)mar_365.ToPointer(),(sbyte*)mar_364.ToPointer(),(sbyte*)mar_363.ToPointer(),
						(sbyte*)mar_362.ToPointer(),(sbyte*)mar_361.ToPointer(),(sbyte*)mar_360.ToPointer(),(sbyte*)mar_359.ToPointer(),
						(sbyte*)mar_358.ToPointer(), (sbyte*)mar_357.ToPointer(),(sbyte*)mar_356.ToPointer(), (sbyte*)mar_355.ToPointer(),
						(sbyte*)mar_354.ToPointer(),(sbyte*)mar_353.ToPointer(),(sbyte*)mar_352.ToPointer(),(sbyte*)mar_351.ToPointer());
					break;
				// Twenty-eight values use mar_378 through mar_405; with the format, twenty-nine
				// ANSI copies exist during the call.
				case 28:
					// Par[27] goes to mar_378. The sum is 405, so Par[14] is mar_391 and Par[0] is
					// mar_405.
					IntPtr mar_378 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_379 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_380 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_381 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_382 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_383 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_384 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_385 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_386 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_387 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_388 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_389 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_390 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_391 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_392 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_393 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_394 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_395 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_396 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_397 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_398 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_399 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_400 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_401 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_402 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_403 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_404 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_405 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The descending names mar_405 to mar_378 give the ascending values Par[0] to
					// Par[27], with mar_378 alone on the last line.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_405.ToPointer(),(sbyte*)mar_404.ToPointer(),(sbyte*)mar_403.ToPointer(),
						(sbyte*)mar_402.ToPointer(),(sbyte*)mar_401.ToPointer(),(sbyte*)mar_400.ToPointer(),(sbyte*)mar_399.ToPointer(),
						(sbyte*)mar_398.ToPointer(),(sbyte*)mar_397.ToPointer(),(sbyte*)mar_396.ToPointer(),(sbyte*)mar_395.ToPointer(),
						(sbyte*)mar_394.ToPointer(),(sbyte*)mar_393.ToPointer(),(sbyte*)mar_392.ToPointer(),(sbyte*)mar_391.ToPointer(),
						(sbyte*)mar_390.ToPointer(),(sbyte*)mar_389.ToPointer(),(sbyte*)mar_388.ToPointer(),(sbyte*)mar_387.ToPointer(),
						(sbyte*)mar_386.ToPointer(), (sbyte*)mar_385.ToPointer(),(sbyte*)mar_384.ToPointer(), (sbyte*)mar_383.ToPointer(),
						(sbyte*)mar_382.ToPointer(),(sbyte*)mar_381.ToPointer(),(sbyte*)mar_380.ToPointer(),(sbyte*)mar_379.ToPointer(),
						(sbyte*)mar_378.ToPointer());
					break;
				// Twenty-nine values take mar_406 through mar_434, starting at 29·28/2 = 406.
				case 29:
					// mar_406 holds Par[28]. Number plus index is 434, which puts Par[14] in
					// mar_420.
					IntPtr mar_406 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_407 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_408 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_409 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_410 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_411 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_412 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_413 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_414 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_415 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_416 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_417 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_418 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_419 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_420 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_421 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_422 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_423 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_424 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_425 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_426 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_427 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_428 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_429 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_430 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_431 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_432 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_433 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_434 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The list runs from mar_434 (Par[0]) to mar_406 (Par[28]), and the last line
					// passes mar_407 and mar_406, the values at indices 27 and 28.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_434.ToPointer(),(sbyte*)mar_433.ToPointer(),(sbyte*)mar_432.ToPointer(),
						(sbyte*)mar_431.ToPointer(),(sbyte*)mar_430.ToPointer(),(sbyte*)mar_429.ToPointer(),(sbyte*)mar_428.ToPointer(),
						(sbyte*)mar_427.ToPointer(),(sbyte*)mar_426.ToPointer(),(sbyte*)mar_425.ToPointer(),(sbyte*)mar_424.ToPointer(),
						(sbyte*)mar_423.ToPointer(),(sbyte*)mar_422.ToPointer(),(sbyte*)mar_421.ToPointer(),(sbyte*)mar_420.ToPointer(),
						(sbyte*)mar_419.ToPointer(),(sbyte*)mar_418.ToPointer(),(sbyte*)mar_417.ToPointer(),(sbyte*)mar_416.ToPointer(),
						(sbyte*)mar_415.ToPointer(), (sbyte*)mar_414.ToPointer(),(sbyte*)mar_413.ToPointer(), (sbyte*)mar_412.ToPointer(),
						(sbyte*)mar_411.ToPointer(),(sbyte*)mar_410.ToPointer(),(sbyte*)mar_409.ToPointer(),(sbyte*)mar_408.ToPointer(),
						(sbyte*)mar_407.ToPointer(),(sbyte*)mar_406.ToPointer());
					break;
				// Thirty values take mar_435 through mar_464, and the call below carries 32
				// arguments.
				case 30:
					// Par[29] is converted first, into mar_435. The constant sum of 464 places
					// Par[15] in mar_449.
					IntPtr mar_435 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_436 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_437 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_438 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_439 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_440 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_441 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_442 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_443 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_444 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_445 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_446 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_447 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_448 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_449 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_450 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_451 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_452 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_453 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_454 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_455 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_456 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_457 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_458 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_459 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_460 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_461 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_462 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_463 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_464 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Thirty value pointers follow q in Par order: mar_464 is Par[0], and the
					// closing three, mar_437 to mar_435, are Par[27] to Par[29].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_464.ToPointer(),(sbyte*)mar_463.ToPointer(),(sbyte*)mar_462.ToPointer(),
						(sbyte*)mar_461.ToPointer(),(sbyte*)mar_460.ToPointer(),(sbyte*)mar_459.ToPointer(),(sbyte*)mar_458.ToPointer(),
						(sbyte*)mar_457.ToPointer(),(sbyte*)mar_456.ToPointer(),(sbyte*)mar_455.ToPointer(),(sbyte*)mar_454.ToPointer(),
						(sbyte*)mar_453.ToPointer(),(sbyte*)mar_452.ToPointer(),(sbyte*)mar_451.ToPointer(),(sbyte*)mar_450.ToPointer(),
						(sbyte*)mar_449.ToPointer(),(sbyte*)mar_448.ToPointer(),(sbyte*)mar_447.ToPointer(),(sbyte*)mar_446.ToPointer(),
						(sbyte*)mar_445.ToPointer(), (sbyte*)mar_444.ToPointer(),(sbyte*)mar_443.ToPointer(), (sbyte*)mar_442.ToPointer(),
						(sbyte*)mar_441.ToPointer(),(sbyte*)mar_440.ToPointer(),(sbyte*)mar_439.ToPointer(),(sbyte*)mar_438.ToPointer(),
						(sbyte*)mar_437.ToPointer(),(sbyte*)mar_436.ToPointer(),(sbyte*)mar_435.ToPointer());
					break;
				// Thirty-one values use mar_465 through mar_495, starting at 31·30/2 = 465.
				case 31:
					// mar_465 takes Par[30]. With number plus index at 495, Par[15] is mar_480.
					IntPtr mar_465 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_466 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_467 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_468 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_469 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_470 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_471 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_472 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_473 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_474 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_475 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_476 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_477 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_478 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_479 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_480 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_481 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_482 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_483 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_484 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_485 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_486 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_487 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_488 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_489 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_490 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_491 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_492 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_493 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_494 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_495 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The call passes mar_495 down to mar_465, which is Par[0] up to Par[30]. It
					// ends with four pointers, mar_468 to mar_465, for Par[27] to Par[30].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_495.ToPointer(),(sbyte*)mar_494.ToPointer(),(sbyte*)mar_493.ToPointer(),
						(sbyte*)mar_492.ToPointer(),(sbyte*)mar_491.ToPointer(),(sbyte*)mar_490.ToPointer(),(sbyte*)mar_489.ToPointer(),
						(sbyte*)mar_488.ToPointer(),(sbyte*)mar_487.ToPointer(),(sbyte*)mar_486.ToPointer(),(sbyte*)mar_485.ToPointer(),
						(sbyte*)mar_484.ToPointer(),(sbyte*)mar_483.ToPointer(),(sbyte*)mar_482.ToPointer(),(sbyte*)mar_481.ToPointer(),
						(sbyte*)mar_480.ToPointer(),(sbyte*)mar_479.ToPointer(),(sbyte*)mar_478.ToPointer(),(sbyte*)mar_477.ToPointer(),
						(sbyte*)mar_476.ToPointer(), (sbyte*)mar_475.ToPointer(),(sbyte*)mar_474.ToPointer(), (sbyte*)mar_473.ToPointer(),
						(sbyte*)mar_472.ToPointer(),(sbyte*)mar_471.ToPointer(),(sbyte*)mar_470.ToPointer(),(sbyte*)mar_469.ToPointer(),
						(sbyte*)mar_468.ToPointer(),(sbyte*)mar_467.ToPointer(),(sbyte*)mar_466.ToPointer(),(sbyte*)mar_465.ToPointer());
					break;
				// Thirty-two values take mar_496 through mar_527; with the format, thirty-three
				// ANSI buffers are allocated.
				case 32:
					// Par[31] goes into mar_496. The sum of 527 puts Par[16] in mar_511 and Par[0]
					// in mar_527.
					IntPtr mar_496 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_497 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_498 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_499 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_500 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_501 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_502 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_503 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_504 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_505 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_506 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_507 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_508 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_509 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_510 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_511 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_512 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_513 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_514 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_515 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_516 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_517 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_518 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_519 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_520 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_521 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_522 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_523 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_524 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_525 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_526 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_527 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_527 (Par[0]) leads and mar_496 (Par[31]) stands alone on the last line,
					// so all 32 positions keep the caller's order.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_527.ToPointer(),(sbyte*)mar_526.ToPointer(),(sbyte*)mar_525.ToPointer(),
						(sbyte*)mar_524.ToPointer(),(sbyte*)mar_523.ToPointer(),(sbyte*)mar_522.ToPointer(),(sbyte*)mar_521.ToPointer(),
						(sbyte*)mar_520.ToPointer(),(sbyte*)mar_519.ToPointer(),(sbyte*)mar_518.ToPointer(),(sbyte*)mar_517.ToPointer(),
						(sbyte*)mar_516.ToPointer(),(sbyte*)mar_515.ToPointer(),(sbyte*)mar_514.ToPointer(),(sbyte*)mar_513.ToPointer(),
						(sbyte*)mar_512.ToPointer(),(sbyte*)mar_511.ToPointer(),(sbyte*)mar_510.ToPointer(),(sbyte*)mar_509.ToPointer(),
						(sbyte*)mar_508.ToPointer(), (sbyte*)mar_507.ToPointer(),(sbyte*)mar_506.ToPointer(), (sbyte*)mar_505.ToPointer(),
						(sbyte*)mar_504.ToPointer(),(sbyte*)mar_503.ToPointer(),(sbyte*)mar_502.ToPointer(),(sbyte*)mar_501.ToPointer(),
						(sbyte*)mar_500.ToPointer(),(sbyte*)mar_499.ToPointer(),(sbyte*)mar_498.ToPointer(),(sbyte*)mar_497.ToPointer(),
						(sbyte*)mar_496.ToPointer());
					break;
				// Thirty-three values use mar_528 through mar_560, starting at 33·32/2 = 528.
				case 33:
					// mar_528 holds Par[32]. Number plus index is 560, so Par[16] is mar_544.
					IntPtr mar_528 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_529 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_530 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_531 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_532 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_533 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_534 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_535 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_536 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_537 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_538 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_539 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_540 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_541 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_542 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_543 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_544 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_545 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_546 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_547 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_548 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_549 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_550 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_551 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_552 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_553 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_554 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_555 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_556 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_557 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_558 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_559 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_560 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments follow Par order from mar_560 to mar_528, and the closing
					// pair, mar_529 and mar_528, carries Par[31] and Par[32].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_560.ToPointer(),(sbyte*)mar_559.ToPointer(),(sbyte*)mar_558.ToPointer(),
						(sbyte*)mar_557.ToPointer(),(sbyte*)mar_556.ToPointer(),(sbyte*)mar_555.ToPointer(),(sbyte*)mar_554.ToPointer(),
						(sbyte*)mar_553.ToPointer(),(sbyte*)mar_552.ToPointer(),(sbyte*)mar_551.ToPointer(),(sbyte*)mar_550.ToPointer(),
						(sbyte*)mar_549.ToPointer(),(sbyte*)mar_548.ToPointer(),(sbyte*)mar_547.ToPointer(),(sbyte*)mar_546.ToPointer(),
						(sbyte*)mar_545.ToPointer(),(sbyte*)mar_544.ToPointer(),(sbyte*)mar_543.ToPointer(),(sbyte*)mar_542.ToPointer(),
						(sbyte*)mar_541.ToPointer(), (sbyte*)mar_540.ToPointer(),(sbyte*)mar_539.ToPointer(), (sbyte*)mar_538.ToPointer(),
						(sbyte*)mar_537.ToPointer(),(sbyte*)mar_536.ToPointer(),(sbyte*)mar_535.ToPointer(),(sbyte*)mar_534.ToPointer(),
						(sbyte*)mar_533.ToPointer(),(sbyte*)mar_532.ToPointer(),(sbyte*)mar_531.ToPointer(),(sbyte*)mar_530.ToPointer(),
						(sbyte*)mar_529.ToPointer(), (sbyte*)mar_528.ToPointer());
					break;
				// Names mar_561 through mar_594 are used here, running from 34·33/2 = 561 to 561 +
				// 33 = 594.
				case 34:		// 34 parameters
					// Par[33] goes to mar_561. In this branch the sum is 594, so Par[17] is in
					// mar_577.
					IntPtr mar_561 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_562 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_563 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_564 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_565 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_566 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_567 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_568 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_569 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_570 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_571 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_572 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_573 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_574 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_575 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_576 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_577 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_578 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_579 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_580 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_581 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_582 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_583 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_584 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_585 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_586 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_587 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_588 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_589 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_590 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_591 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_592 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_593 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_594 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					
					// The arguments run from mar_594 (Par[0]) to mar_561 (Par[33]) in descending
					// name order. The last line ends with mar_563, mar_562 and mar_561, which are
					// Par[31] to Par[33].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_594.ToPointer(),(sbyte*)mar_593.ToPointer(),(sbyte*)mar_592.ToPointer(),
						(sbyte*)mar_591.ToPointer(),(sbyte*)mar_590.ToPointer(),(sbyte*)mar_589.ToPointer(),(sbyte*)mar_588.ToPointer(),
						(sbyte*)mar_587.ToPointer(),(sbyte*)mar_586.ToPointer(),(sbyte*)mar_585.ToPointer(),(sbyte*)mar_584.ToPointer(),
						(sbyte*)mar_583.ToPointer(),(sbyte*)mar_582.ToPointer(),(sbyte*)mar_581.ToPointer(),(sbyte*)mar_580.ToPointer(),
						(sbyte*)mar_579.ToPointer(),(sbyte*)mar_578.ToPointer(),(sbyte*)mar_577.ToPointer(),(sbyte*)mar_576.ToPointer(),
						(sbyte*)mar_575.ToPointer(), (sbyte*)mar_574.ToPointer(),(sbyte*)mar_573.ToPointer(), (sbyte*)mar_572.ToPointer(),
						(sbyte*)mar_571.ToPointer(),(sbyte*)mar_570.ToPointer(),(sbyte*)mar_569.ToPointer(),(sbyte*)mar_568.ToPointer(),
						(sbyte*)mar_567.ToPointer(),(sbyte*)mar_566.ToPointer(),(sbyte*)mar_565.ToPointer(),(sbyte*)mar_564.ToPointer(),
						(sbyte*)mar_563.ToPointer(), (sbyte*)mar_562.ToPointer(),(sbyte*)mar_561.ToPointer() );
					break;
				// Thirty-five values take mar_595 through mar_629; the call below receives 37
				// arguments.
				case 35:
					// mar_595 receives Par[34], and the sum of 629 gives Par[17] in mar_612.
					IntPtr mar_595 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_596 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_597 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_598 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_599 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_600 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_601 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_602 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_603 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_604 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_605 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_606 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_607 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_608 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_609 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_610 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_611 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_612 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_613 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_614 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_615 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_616 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_617 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_618 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_619 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_620 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_621 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_622 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_623 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_624 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_625 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_626 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_627 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_628 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_629 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					
					// Thirty-five pointers follow q, with mar_629 (Par[0]) first. The final four,
					// mar_598 to mar_595, carry Par[31] to Par[34].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_629.ToPointer(),(sbyte*)mar_628.ToPointer(),(sbyte*)mar_627.ToPointer(),
						(sbyte*)mar_626.ToPointer(),(sbyte*)mar_625.ToPointer(),(sbyte*)mar_624.ToPointer(),(sbyte*)mar_623.ToPointer(),
						(sbyte*)mar_622.ToPointer(),(sbyte*)mar_621.ToPointer(),(sbyte*)mar_620.ToPointer(),(sbyte*)mar_619.ToPointer(),
						(sbyte*)mar_618.ToPointer(),(sbyte*)mar_617.ToPointer(),(sbyte*)mar_616.ToPointer(),(sbyte*)mar_615.ToPointer(),
						(sbyte*)mar_614.ToPointer(),(sbyte*)mar_613.ToPointer(),(sbyte*)mar_612.ToPointer(),(sbyte*)mar_611.ToPointer(),
						(sbyte*)mar_610.ToPointer(), (sbyte*)mar_609.ToPointer(),(sbyte*)mar_608.ToPointer(), (sbyte*)mar_607.ToPointer(),
						(sbyte*)mar_606.ToPointer(),(sbyte*)mar_605.ToPointer(),(sbyte*)mar_604.ToPointer(),(sbyte*)mar_603.ToPointer(),
						(sbyte*)mar_602.ToPointer(),(sbyte*)mar_601.ToPointer(),(sbyte*)mar_600.ToPointer(),(sbyte*)mar_599.ToPointer(),
						(sbyte*)mar_598.ToPointer(), (sbyte*)mar_597.ToPointer(),(sbyte*)mar_596.ToPointer(), (sbyte*)mar_595.ToPointer() );
					break;
				// Thirty-six values take mar_630 through mar_665, starting at 36·35/2 = 630.
				case 36:
					// Par[35] goes into mar_630. Number plus index is 665, so Par[18] is in
					// mar_647.
					IntPtr mar_630 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_631 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_632 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_633 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_634 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_635 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_636 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_637 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_638 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_639 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_640 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_641 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_642 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_643 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_644 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_645 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_646 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_647 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_648 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_649 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_650 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_651 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_652 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_653 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_654 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_655 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_656 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_657 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_658 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_659 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_660 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_661 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_662 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_663 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_664 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_665 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					
					// The descending names mar_665 to mar_630 yield Par[0] to Par[35], and
					// mar_630, alone on the last line, is the final value.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_665.ToPointer(),(sbyte*)mar_664.ToPointer(),(sbyte*)mar_663.ToPointer(),
						(sbyte*)mar_662.ToPointer(),(sbyte*)mar_661.ToPointer(),(sbyte*)mar_660.ToPointer(),(sbyte*)mar_659.ToPointer(),
						(sbyte*)mar_658.ToPointer(),(sbyte*)mar_657.ToPointer(),(sbyte*)mar_656.ToPointer(),(sbyte*)mar_655.ToPointer(),
						(sbyte*)mar_654.ToPointer(),(sbyte*)mar_653.ToPointer(),(sbyte*)mar_652.ToPointer(),(sbyte*)mar_651.ToPointer(),
						(sbyte*)mar_650.ToPointer(),(sbyte*)mar_649.ToPointer(),(sbyte*)mar_648.ToPointer(),(sbyte*)mar_647.ToPointer(),
						(sbyte*)mar_646.ToPointer(), (sbyte*)mar_645.ToPointer(),(sbyte*)mar_644.ToPointer(), (sbyte*)mar_643.ToPointer(),
						(sbyte*)mar_642.ToPointer(),(sbyte*)mar_641.ToPointer(),(sbyte*)mar_640.ToPointer(),(sbyte*)mar_639.ToPointer(),
						(sbyte*)mar_638.ToPointer(),(sbyte*)mar_637.ToPointer(),(sbyte*)mar_636.ToPointer(),(sbyte*)mar_635.ToPointer(),
						(sbyte*)mar_634.ToPointer(), (sbyte*)mar_633.ToPointer(),(sbyte*)mar_632.ToPointer(), (sbyte*)mar_631.ToPointer(),
						(sbyte*)mar_630.ToPointer());
					break;
				// Thirty-seven values use mar_666 through mar_702; with the format, thirty-eight
				// ANSI copies exist during the call.
				case 37:
					
					// mar_666 holds Par[36]. The constant sum of 702 places Par[18] in mar_684.
					IntPtr mar_666 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_667 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_668 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_669 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_670 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_671 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_672 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_673 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_674 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_675 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_676 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_677 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_678 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_679 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_680 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_681 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_682 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_683 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_684 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_685 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_686 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_687 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_688 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_689 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_690 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_691 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_692 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_693 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_694 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_695 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_696 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_697 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_698 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_699 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_700 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_701 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_702 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					
					
					// The list runs from mar_702 (Par[0]) to mar_666 (Par[36]), and the closing
					// pair, mar_667 and mar_666, is Par[35] and Par[36].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_702.ToPointer(),(sbyte*)mar_701.ToPointer(),(sbyte*)mar_700.ToPointer(),
						(sbyte*)mar_699.ToPointer(),(sbyte*)mar_698.ToPointer(),(sbyte*)mar_697.ToPointer(),(sbyte*)mar_696.ToPointer(),
						(sbyte*)mar_695.ToPointer(),(sbyte*)mar_694.ToPointer(),(sbyte*)mar_693.ToPointer(),(sbyte*)mar_692.ToPointer(),
						(sbyte*)mar_691.ToPointer(),(sbyte*)mar_690.ToPointer(),(sbyte*)mar_689.ToPointer(),(sbyte*)mar_688.ToPointer(),
						(sbyte*)mar_687.ToPointer(),(sbyte*)mar_686.ToPointer(),(sbyte*)mar_685.ToPointer(),(sbyte*)mar_684.ToPointer(),
						(sbyte*)mar_683.ToPointer(), (sbyte*)mar_682.ToPointer(),(sbyte*)mar_681.ToPointer(), (sbyte*)mar_680.ToPointer(),
						(sbyte*)mar_679.ToPointer(),(sbyte*)mar_678.ToPointer(),(sbyte*)mar_677.ToPointer(),(sbyte*)mar_676.ToPointer(),
						(sbyte*)mar_675.ToPointer(),(sbyte*)mar_674.ToPointer(),(sbyte*)mar_673.ToPointer(),(sbyte*)mar_672.ToPointer(),
						(sbyte*)mar_671.ToPointer(), (sbyte*)mar_670.ToPointer(),(sbyte*)mar_669.ToPointer(), (sbyte*)mar_668.ToPointer(),
						(sbyte*)mar_667.ToPointer(),(sbyte*)mar_666.ToPointer());
					break;
				// Thirty-eight values use mar_703 through mar_740, starting at 38·37/2 = 703.
				case 38:
					// Par[37] goes to mar_703. Number plus index is 740, which puts Par[19] in
					// mar_721.
					IntPtr mar_703 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_704 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_705 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_706 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_707 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_708 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_709 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_710 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_711 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_712 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_713 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_714 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_715 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_716 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_717 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_718 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_719 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_720 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_721 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_722 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_723 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_724 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_725 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_726 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_727 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_728 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_729 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_730 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_731 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_732 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_733 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_734 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_735 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_736 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_737 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_738 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_739 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_740 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments are in Par order with mar_740 first, and the final three,
					// mar_705, mar_704 and mar_703, are Par[35] to Par[37].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_740.ToPointer(),(sbyte*)mar_739.ToPointer(),(sbyte*)mar_738.ToPointer(),
						(sbyte*)mar_737.ToPointer(),(sbyte*)mar_736.ToPointer(),(sbyte*)mar_735.ToPointer(),(sbyte*)mar_734.ToPointer(),
						(sbyte*)mar_733.ToPointer(),(sbyte*)mar_732.ToPointer(),(sbyte*)mar_731.ToPointer(),(sbyte*)mar_730.ToPointer(),
						(sbyte*)mar_729.ToPointer(),(sbyte*)mar_728.ToPointer(),(sbyte*)mar_727.ToPointer(),(sbyte*)mar_726.ToPointer(),
						(sbyte*)mar_725.ToPointer(),(sbyte*)mar_724.ToPointer(),(sbyte*)mar_723.ToPointer(),(sbyte*)mar_722.ToPointer(),
						(sbyte*)mar_721.ToPointer(), (sbyte*)mar_720.ToPointer(),(sbyte*)mar_719.ToPointer(), (sbyte*)mar_718.ToPointer(),
						(sbyte*)mar_717.ToPointer(),(sbyte*)mar_716.ToPointer(),(sbyte*)mar_715.ToPointer(),(sbyte*)mar_714.ToPointer(),
						(sbyte*)mar_713.ToPointer(),(sbyte*)mar_712.ToPointer(),(sbyte*)mar_711.ToPointer(),(sbyte*)mar_710.ToPointer(),
						(sbyte*)mar_709.ToPointer(), (sbyte*)mar_708.ToPointer(),(sbyte*)mar_707.ToPointer(), (sbyte*)mar_706.ToPointer(),
						(sbyte*)mar_705.ToPointer(),(sbyte*)mar_704.ToPointer(),(sbyte*)mar_703.ToPointer());
					break;
				// Thirty-nine values take mar_741 through mar_779, and the call below carries 41
				// arguments.
				case 39:
					
					// mar_741 takes Par[38]. The sum of 779 gives Par[19] in mar_760.
					IntPtr mar_741 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_742 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_743 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_744 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_745 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_746 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_747 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_748 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_749 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_750 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_751 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_752 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_753 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_754 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_755 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_756 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_757 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_758 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_759 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_760 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_761 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_762 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_763 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_764 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_765 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_766 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_767 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_768 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_769 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_770 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_771 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_772 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_773 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_774 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_775 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_776 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_777 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_778 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_779 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					
					// The list runs from mar_779 (Par[0]) to mar_741 (Par[38]). The last line's
					// four pointers, mar_744 to mar_741, are Par[35] to Par[38].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_779.ToPointer(),(sbyte*)mar_778.ToPointer(),(sbyte*)mar_777.ToPointer(),
						(sbyte*)mar_776.ToPointer(),(sbyte*)mar_775.ToPointer(),(sbyte*)mar_774.ToPointer(),(sbyte*)mar_773.ToPointer(),
						(sbyte*)mar_772.ToPointer(),(sbyte*)mar_771.ToPointer(),(sbyte*)mar_770.ToPointer(),(sbyte*)mar_769.ToPointer(),
						(sbyte*)mar_768.ToPointer(),(sbyte*)mar_767.ToPointer(),(sbyte*)mar_766.ToPointer(),(sbyte*)mar_765.ToPointer(),
						(sbyte*)mar_764.ToPointer(),(sbyte*)mar_763.ToPointer(),(sbyte*)mar_762.ToPointer(),(sbyte*)mar_761.ToPointer(),
						(sbyte*)mar_760.ToPointer(), (sbyte*)mar_759.ToPointer(),(sbyte*)mar_758.ToPointer(), (sbyte*)mar_757.ToPointer(),
						(sbyte*)mar_756.ToPointer(),(sbyte*)mar_755.ToPointer(),(sbyte*)mar_754.ToPointer(),(sbyte*)mar_753.ToPointer(),
						(sbyte*)mar_752.ToPointer(),(sbyte*)mar_751.ToPointer(),(sbyte*)mar_750.ToPointer(),(sbyte*)mar_749.ToPointer(),
						(sbyte*)mar_748.ToPointer(), (sbyte*)mar_747.ToPointer(),(sbyte*)mar_746.ToPointer(), (sbyte*)mar_745.ToPointer(),
						(sbyte*)mar_744.ToPointer(),(sbyte*)mar_743.ToPointer(),(sbyte*)mar_742.ToPointer(), (sbyte*)mar_741.ToPointer());
					break;
				// Forty values take mar_780 through mar_819, starting at 40·39/2 = 780.
				case 40:
					// Par[39] goes into mar_780. Number plus index is 819, so Par[20] is mar_799.
					IntPtr mar_780 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_781 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_782 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_783 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_784 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_785 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_786 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_787 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_788 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_789 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_790 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_791 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_792 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_793 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_794 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_795 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_796 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_797 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_798 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_799 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_800 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_801 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_802 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_803 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_804 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_805 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_806 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_807 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_808 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_809 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_810 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_811 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_812 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_813 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_814 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_815 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_816 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_817 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_818 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_819 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Forty value pointers are passed in Par order: mar_819 is Par[0], and
					// mar_780, alone on the final line, is Par[39].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_819.ToPointer(),(sbyte*)mar_818.ToPointer(),(sbyte*)mar_817.ToPointer(),
						(sbyte*)mar_816.ToPointer(),(sbyte*)mar_815.ToPointer(),(sbyte*)mar_814.ToPointer(),(sbyte*)mar_813.ToPointer(),
						(sbyte*)mar_812.ToPointer(),(sbyte*)mar_811.ToPointer(),(sbyte*)mar_810.ToPointer(),(sbyte*)mar_809.ToPointer(),
						(sbyte*)mar_808.ToPointer(),(sbyte*)mar_807.ToPointer(),(sbyte*)mar_806.ToPointer(),(sbyte*)mar_805.ToPointer(),
						(sbyte*)mar_804.ToPointer(),(sbyte*)mar_803.ToPointer(),(sbyte*)mar_802.ToPointer(),(sbyte*)mar_801.ToPointer(),
						(sbyte*)mar_800.ToPointer(), (sbyte*)mar_799.ToPointer(),(sbyte*)mar_798.ToPointer(), (sbyte*)mar_797.ToPointer(),
						(sbyte*)mar_796.ToPointer(),(sbyte*)mar_795.ToPointer(),(sbyte*)mar_794.ToPointer(),(sbyte*)mar_793.ToPointer(),
						(sbyte*)mar_792.ToPointer(),(sbyte*)mar_791.ToPointer(),(sbyte*)mar_790.ToPointer(),(sbyte*)mar_789.ToPointer(),
						(sbyte*)mar_788.ToPointer(), (sbyte*)mar_787.ToPointer(),(sbyte*)mar_786.ToPointer(), (sbyte*)mar_785.ToPointer(),
						(sbyte*)mar_784.ToPointer(),(sbyte*)mar_783.ToPointer(),(sbyte*)mar_782.ToPointer(),(sbyte*)mar_781.ToPointer(),
						(sbyte*)mar_780.ToPointer());
					break;
				// Forty-one values use mar_820 through mar_860; with the format, forty-two ANSI
				// buffers are allocated.
				case 41:
					// mar_820 holds Par[40]. With a sum of 860, Par[20] is in mar_840.
					IntPtr mar_820 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_821 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_822 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_823 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_824 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_825 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_826 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_827 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_828 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_829 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_830 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_831 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_832 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_833 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_834 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_835 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_836 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_837 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_838 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_839 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_840 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_841 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_842 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_843 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_844 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_845 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_846 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_847 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_848 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_849 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_850 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_851 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_852 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_853 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_854 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_855 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_856 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_857 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_858 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_859 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_860 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_860 (Par[0]) comes first after q and mar_820 (Par[40]) comes last. The
					// closing pair, mar_821 and mar_820, carries Par[39] and Par[40].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_860.ToPointer(),(sbyte*)mar_859.ToPointer(),(sbyte*)mar_858.ToPointer(),
						(sbyte*)mar_857.ToPointer(),(sbyte*)mar_856.ToPointer(),(sbyte*)mar_855.ToPointer(),(sbyte*)mar_854.ToPointer(),
						(sbyte*)mar_853.ToPointer(),(sbyte*)mar_852.ToPointer(),(sbyte*)mar_851.ToPointer(),(sbyte*)mar_850.ToPointer(),
						(sbyte*)mar_849.ToPointer(),(sbyte*)mar_848.ToPointer(),(sbyte*)mar_847.ToPointer(),(sbyte*)mar_846.ToPointer(),
						(sbyte*)mar_845.ToPointer(),(sbyte*)mar_844.ToPointer(),(sbyte*)mar_843.ToPointer(),(sbyte*)mar_842.ToPointer(),
						(sbyte*)mar_841.ToPointer(), (sbyte*)mar_840.ToPointer(),(sbyte*)mar_839.ToPointer(), (sbyte*)mar_838.ToPointer(),
						(sbyte*)mar_837.ToPointer(),(sbyte*)mar_836.ToPointer(),(sbyte*)mar_835.ToPointer(),(sbyte*)mar_834.ToPointer(),
						(sbyte*)mar_833.ToPointer(),(sbyte*)mar_832.ToPointer(),(sbyte*)mar_831.ToPointer(),(sbyte*)mar_830.ToPointer(),
						(sbyte*)mar_829.ToPointer(), (sbyte*)mar_828.ToPointer(),(sbyte*)mar_827.ToPointer(), (sbyte*)mar_826.ToPointer(),
						(sbyte*)mar_825.ToPointer(),(sbyte*)mar_824.ToPointer(),(sbyte*)mar_823.ToPointer(),(sbyte*)mar_822.ToPointer(),
						(sbyte*)mar_821.ToPointer(),(sbyte*)mar_820.ToPointer());
					break;
				// Forty-two values use mar_861 through mar_902, starting at 42·41/2 = 861.
				case 42:
					// Par[41] goes to mar_861. The sum of 902 places Par[21] in mar_881.
					IntPtr mar_861 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_862 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_863 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_864 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_865 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_866 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_867 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_868 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_869 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_870 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_871 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_872 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_873 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_874 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_875 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_876 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_877 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_878 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_879 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_880 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_881 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_882 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_883 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_884 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_885 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_886 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_887 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_888 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_889 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_890 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_891 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_892 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_893 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_894 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_895 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_896 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_897 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_898 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_899 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_900 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_901 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_902 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The descending names mar_902 to mar_861 give Par[0] to Par[41], and the last
					// three, mar_863 to mar_861, are Par[39] to Par[41].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_902.ToPointer(),(sbyte*)mar_901.ToPointer(),(sbyte*)mar_900.ToPointer(),
						(sbyte*)mar_899.ToPointer(),(sbyte*)mar_898.ToPointer(),(sbyte*)mar_897.ToPointer(),(sbyte*)mar_896.ToPointer(),
						(sbyte*)mar_895.ToPointer(),(sbyte*)mar_894.ToPointer(),(sbyte*)mar_893.ToPointer(),(sbyte*)mar_892.ToPointer(),
						(sbyte*)mar_891.ToPointer(),(sbyte*)mar_890.ToPointer(),(sbyte*)mar_889.ToPointer(),(sbyte*)mar_888.ToPointer(),
						(sbyte*)mar_887.ToPointer(),(sbyte*)mar_886.ToPointer(),(sbyte*)mar_885.ToPointer(),(sbyte*)mar_884.ToPointer(),
						(sbyte*)mar_883.ToPointer(), (sbyte*)mar_882.ToPointer(),(sbyte*)mar_881.ToPointer(), (sbyte*)mar_880.ToPointer(),
						(sbyte*)mar_879.ToPointer(),(sbyte*)mar_878.ToPointer(),(sbyte*)mar_877.ToPointer(),(sbyte*)mar_876.ToPointer(),
						(sbyte*)mar_875.ToPointer(),(sbyte*)mar_874.ToPointer(),(sbyte*)mar_873.ToPointer(),(sbyte*)mar_872.ToPointer(),
						(sbyte*)mar_871.ToPointer(), (sbyte*)mar_870.ToPointer(),(sbyte*)mar_869.ToPointer(), (sbyte*)mar_868.ToPointer(),
						(sbyte*)mar_867.ToPointer(),(sbyte*)mar_866.ToPointer(),(sbyte*)mar_865.ToPointer(),(sbyte*)mar_864.ToPointer(),
						(sbyte*)mar_863.ToPointer(), (sbyte*)mar_862.ToPointer(),(sbyte*)mar_861.ToPointer());
					break;
				// Forty-three values take mar_903 through mar_945; the call below receives 45
				// arguments.
				case 43:
					// mar_903 receives Par[42]. Number plus index is 945, so Par[21] is mar_924.
					IntPtr mar_903 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_904 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_905 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_906 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_907 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_908 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_909 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_910 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_911 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_912 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_913 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_914 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_915 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_916 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_917 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_918 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_919 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_920 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_921 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_922 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_923 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_924 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_925 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_926 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_927 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_928 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_929 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_930 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_931 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_932 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_933 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_934 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_935 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_936 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_937 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_938 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_939 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_940 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_941 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_942 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_943 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_944 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_945 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments run from mar_945 (Par[0]) to mar_903 (Par[42]). The final
					// line's four pointers, mar_906 to mar_903, are Par[39] to Par[42].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_945.ToPointer(),(sbyte*)mar_944.ToPointer(),(sbyte*)mar_943.ToPointer(),
						(sbyte*)mar_942.ToPointer(),(sbyte*)mar_941.ToPointer(),(sbyte*)mar_940.ToPointer(),(sbyte*)mar_939.ToPointer(),
						(sbyte*)mar_938.ToPointer(),(sbyte*)mar_937.ToPointer(),(sbyte*)mar_936.ToPointer(),(sbyte*)mar_935.ToPointer(),
						(sbyte*)mar_934.ToPointer(),(sbyte*)mar_933.ToPointer(),(sbyte*)mar_932.ToPointer(),(sbyte*)mar_931.ToPointer(),
						(sbyte*)mar_930.ToPointer(),(sbyte*)mar_929.ToPointer(),(sbyte*)mar_928.ToPointer(),(sbyte*)mar_927.ToPointer(),
						(sbyte*)mar_926.ToPointer(), (sbyte*)mar_925.ToPointer(),(sbyte*)mar_924.ToPointer(), (sbyte*)mar_923.ToPointer(),
						(sbyte*)mar_922.ToPointer(),(sbyte*)mar_921.ToPointer(),(sbyte*)mar_920.ToPointer(),(sbyte*)mar_919.ToPointer(),
						(sbyte*)mar_918.ToPointer(),(sbyte*)mar_917.ToPointer(),(sbyte*)mar_916.ToPointer(),(sbyte*)mar_915.ToPointer(),
						(sbyte*)mar_914.ToPointer(), (sbyte*)mar_913.ToPointer(),(sbyte*)mar_912.ToPointer(), (sbyte*)mar_911.ToPointer(),
						(sbyte*)mar_910.ToPointer(),(sbyte*)mar_909.ToPointer(),(sbyte*)mar_908.ToPointer(),(sbyte*)mar_907.ToPointer(),
						(sbyte*)mar_906.ToPointer(),(sbyte*)mar_905.ToPointer(),(sbyte*)mar_904.ToPointer(),(sbyte*)mar_903.ToPointer());
					break;
				// Forty-four values take mar_946 through mar_989, starting at 44·43/2 = 946.
				case 44:
					// Par[43] goes into mar_946. The sum of 989 puts Par[22] in mar_967.
					IntPtr mar_946 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_947 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_948 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_949 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_950 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_951 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_952 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_953 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_954 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_955 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_956 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_957 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_958 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_959 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_960 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_961 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_962 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_963 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_964 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_965 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_966 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_967 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_968 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_969 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_970 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_971 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_972 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_973 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_974 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_975 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_976 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_977 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_978 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_979 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_980 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_981 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_982 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_983 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_984 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_985 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_986 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_987 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_988 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_989 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_989 (Par[0]) leads, and mar_946 (Par[43]) stands alone on the closing
					// line.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_989.ToPointer(),(sbyte*)mar_988.ToPointer(),(sbyte*)mar_987.ToPointer(),
						(sbyte*)mar_986.ToPointer(),(sbyte*)mar_985.ToPointer(),(sbyte*)mar_984.ToPointer(),(sbyte*)mar_983.ToPointer(),
						(sbyte*)mar_982.ToPointer(),(sbyte*)mar_981.ToPointer(),(sbyte*)mar_980.ToPointer(),(sbyte*)mar_979.ToPointer(),
						(sbyte*)mar_978.ToPointer(),(sbyte*)mar_977.ToPointer(),(sbyte*)mar_976.ToPointer(),(sbyte*)mar_975.ToPointer(),
						(sbyte*)mar_974.ToPointer(),(sbyte*)mar_973.ToPointer(),(sbyte*)mar_972.ToPointer(),(sbyte*)mar_971.ToPointer(),
						(sbyte*)mar_970.ToPointer(), (sbyte*)mar_969.ToPointer(),(sbyte*)mar_968.ToPointer(), (sbyte*)mar_967.ToPointer(),
						(sbyte*)mar_966.ToPointer(),(sbyte*)mar_965.ToPointer(),(sbyte*)mar_964.ToPointer(),(sbyte*)mar_963.ToPointer(),
						(sbyte*)mar_962.ToPointer(),(sbyte*)mar_961.ToPointer(),(sbyte*)mar_960.ToPointer(),(sbyte*)mar_959.ToPointer(),
						(sbyte*)mar_958.ToPointer(), (sbyte*)mar_957.ToPointer(),(sbyte*)mar_956.ToPointer(), (sbyte*)mar_955.ToPointer(),
						(sbyte*)mar_954.ToPointer(),(sbyte*)mar_953.ToPointer(),(sbyte*)mar_952.ToPointer(),(sbyte*)mar_951.ToPointer(),
						(sbyte*)mar_950.ToPointer(),(sbyte*)mar_949.ToPointer(),(sbyte*)mar_948.ToPointer(),(sbyte*)mar_947.ToPointer(),
						(sbyte*)mar_946.ToPointer());
					break;
				// Forty-five values use mar_990 through mar_1034; this is the first branch whose
				// names reach four digits.
				case 45:
					// mar_990 holds Par[44]. Number plus index is 1034, so Par[22] is mar_1012 and
					// Par[35] is mar_999.
					IntPtr mar_990 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_991 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_992 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_993 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_994 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_995 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_996 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_997 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_998 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_999 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1000 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1001 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1002 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1003 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1004 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1005 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1006 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1007 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1008 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1009 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1010 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1011 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1012 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1013 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1014 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1015 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1016 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1017 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1018 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1019 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1020 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1021 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1022 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1023 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1024 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1025 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1026 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1027 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1028 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1029 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1030 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1031 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1032 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1033 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1034 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments are again in Par order with mar_1034 first. The list passes
					// from four-digit to three-digit names at mar_1000 (Par[34]) and mar_999
					// (Par[35]), and ends with mar_990 as Par[44].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1034.ToPointer(),(sbyte*)mar_1033.ToPointer(),(sbyte*)mar_1032.ToPointer(),
						(sbyte*)mar_1031.ToPointer(),(sbyte*)mar_1030.ToPointer(),(sbyte*)mar_1029.ToPointer(),(sbyte*)mar_1028.ToPointer(),
						(sbyte*)mar_1027.ToPointer(),(sbyte*)mar_1026.ToPointer(),(sbyte*)mar_1025.ToPointer(),(sbyte*)mar_1024.ToPointer(),
						(sbyte*)mar_1023.ToPointer(),(sbyte*)mar_1022.ToPointer(),(sbyte*)mar_1021.ToPointer(),(sbyte*)mar_1020.ToPointer(),
						(sbyte*)mar_1019.ToPointer(),(sbyte*)mar_1018.ToPointer(),(sbyte*)mar_1017.ToPointer(),(sbyte*)mar_1016.ToPointer(),
						(sbyte*)mar_1015.ToPointer(), (sbyte*)mar_1014.ToPointer(),(sbyte*)mar_1013.ToPointer(), (sbyte*)mar_1012.ToPointer(),
						(sbyte*)mar_1011.ToPointer(),(sbyte*)mar_1010.ToPointer(),(sbyte*)mar_1009.ToPointer(),(sbyte*)mar_1008.ToPointer(),
						(sbyte*)mar_1007.ToPointer(),(sbyte*)mar_1006.ToPointer(),(sbyte*)mar_1005.ToPointer(),(sbyte*)mar_1004.ToPointer(),
						(sbyte*)mar_1003.ToPointer(), (sbyte*)mar_1002.ToPointer(),(sbyte*)mar_1001.ToPointer(), (sbyte*)mar_1000.ToPointer(),
						(sbyte*)mar_999.ToPointer(),(sbyte*)mar_998.ToPointer(),(sbyte*)mar_997.ToPointer(),(sbyte*)mar_996.ToPointer(),
						(sbyte*)mar_995.ToPointer(),(sbyte*)mar_994.ToPointer(),(sbyte*)mar_993.ToPointer(),(sbyte*)mar_992.ToPointer(),
						(sbyte*)mar_991.ToPointer(),(sbyte*)mar_990.ToPointer());
					break;
				// Forty-six values use mar_1035 through mar_1080, starting at 46·45/2 = 1035.
				case 46:
					// Par[45] goes to mar_1035. With the sum at 1080, Par[23] is in mar_1057.
					IntPtr mar_1035 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[45]);
					IntPtr mar_1036 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_1037 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_1038 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_1039 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_1040 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_1041 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_1042 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_1043 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_1044 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_1045 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1046 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1047 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1048 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1049 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1050 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1051 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1052 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1053 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1054 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1055 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1056 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1057 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1058 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1059 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1060 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1061 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1062 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1063 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1064 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1065 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1066 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1067 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1068 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1069 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1070 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1071 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1072 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1073 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1074 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1075 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1076 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1077 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1078 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1079 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1080 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The list runs from mar_1080 (Par[0]) down to mar_1035 (Par[45]), and the
					// closing three, mar_1037 to mar_1035, are Par[43] to Par[45].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1080.ToPointer(),(sbyte*)mar_1079.ToPointer(),(sbyte*)mar_1078.ToPointer(),
						(sbyte*)mar_1077.ToPointer(),(sbyte*)mar_1076.ToPointer(),(sbyte*)mar_1075.ToPointer(),(sbyte*)mar_1074.ToPointer(),
						(sbyte*)mar_1073.ToPointer(),(sbyte*)mar_1072.ToPointer(),(sbyte*)mar_1071.ToPointer(),(sbyte*)mar_1070.ToPointer(),
						(sbyte*)mar_1069.ToPointer(),(sbyte*)mar_1068.ToPointer(),(sbyte*)mar_1067.ToPointer(),(sbyte*)mar_1066.ToPointer(),
						(sbyte*)mar_1065.ToPointer(),(sbyte*)mar_1064.ToPointer(),(sbyte*)mar_1063.ToPointer(),(sbyte*)mar_1062.ToPointer(),
						(sbyte*)mar_1061.ToPointer(), (sbyte*)mar_1060.ToPointer(),(sbyte*)mar_1059.ToPointer(), (sbyte*)mar_1058.ToPointer(),
						(sbyte*)mar_1057.ToPointer(),(sbyte*)mar_1056.ToPointer(),(sbyte*)mar_1055.ToPointer(),(sbyte*)mar_1054.ToPointer(),
						(sbyte*)mar_1053.ToPointer(),(sbyte*)mar_1052.ToPointer(),(sbyte*)mar_1051.ToPointer(),(sbyte*)mar_1050.ToPointer(),
						(sbyte*)mar_1049.ToPointer(), (sbyte*)mar_1048.ToPointer(),(sbyte*)mar_1047.ToPointer(), (sbyte*)mar_1046.ToPointer(),
						(sbyte*)mar_1045.ToPointer(),(sbyte*)mar_1044.ToPointer(),(sbyte*)mar_1043.ToPointer(),(sbyte*)mar_1042.ToPointer(),
						(sbyte*)mar_1041.ToPointer(),(sbyte*)mar_1040.ToPointer(),(sbyte*)mar_1039.ToPointer(),(sbyte*)mar_1038.ToPointer(),
						(sbyte*)mar_1037.ToPointer(),(sbyte*)mar_1036.ToPointer(),(sbyte*)mar_1035.ToPointer());
					break;
				// Forty-seven values take mar_1081 through mar_1127; with the format, forty-eight
				// ANSI copies exist during the call.
				case 47:
					// mar_1081 takes Par[46]. Number plus index is 1127, which places Par[23] in
					// mar_1104.
					IntPtr mar_1081 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[46]);
					IntPtr mar_1082 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[45]);
					IntPtr mar_1083 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_1084 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_1085 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_1086 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_1087 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_1088 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_1089 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_1090 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_1091 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_1092 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1093 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1094 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1095 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1096 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1097 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1098 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1099 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1100 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1101 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1102 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1103 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1104 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1105 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1106 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1107 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1108 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1109 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1110 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1111 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1112 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1113 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1114 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1115 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1116 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1117 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1118 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1119 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1120 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1121 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1122 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1123 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1124 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1125 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1126 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1127 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Forty-seven pointers follow q in Par order. The last line's four, mar_1084
					// to mar_1081, carry Par[43] to Par[46].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1127.ToPointer(),(sbyte*)mar_1126.ToPointer(),(sbyte*)mar_1125.ToPointer(),
						(sbyte*)mar_1124.ToPointer(),(sbyte*)mar_1123.ToPointer(),(sbyte*)mar_1122.ToPointer(),(sbyte*)mar_1121.ToPointer(),
						(sbyte*)mar_1120.ToPointer(),(sbyte*)mar_1119.ToPointer(),(sbyte*)mar_1118.ToPointer(),(sbyte*)mar_1117.ToPointer(),
						(sbyte*)mar_1116.ToPointer(),(sbyte*)mar_1115.ToPointer(),(sbyte*)mar_1114.ToPointer(),(sbyte*)mar_1113.ToPointer(),
						(sbyte*)mar_1112.ToPointer(),(sbyte*)mar_1111.ToPointer(),(sbyte*)mar_1110.ToPointer(),(sbyte*)mar_1109.ToPointer(),
						(sbyte*)mar_1108.ToPointer(), (sbyte*)mar_1107.ToPointer(),(sbyte*)mar_1106.ToPointer(), (sbyte*)mar_1105.ToPointer(),
						(sbyte*)mar_1104.ToPointer(),(sbyte*)mar_1103.ToPointer(),(sbyte*)mar_1102.ToPointer(),(sbyte*)mar_1101.ToPointer(),
						(sbyte*)mar_1100.ToPointer(),(sbyte*)mar_1099.ToPointer(),(sbyte*)mar_1098.ToPointer(),(sbyte*)mar_1097.ToPointer(),
						(sbyte*)mar_1096.ToPointer(), (sbyte*)mar_1095.ToPointer(),(sbyte*)mar_1094.ToPointer(), (sbyte*)mar_1093.ToPointer(),
						(sbyte*)mar_1092.ToPointer(),(sbyte*)mar_1091.ToPointer(),(sbyte*)mar_1090.ToPointer(),(sbyte*)mar_1089.ToPointer(),
						(sbyte*)mar_1088.ToPointer(),(sbyte*)mar_1087.ToPointer(),(sbyte*)mar_1086.ToPointer(),(sbyte*)mar_1085.ToPointer(),
						(sbyte*)mar_1084.ToPointer(), (sbyte*)mar_1083.ToPointer(),(sbyte*)mar_1082.ToPointer(), (sbyte*)mar_1081.ToPointer());
					break;
				// Forty-eight values take mar_1128 through mar_1175, starting at 48·47/2 = 1128.
				case 48:
					// Par[47] goes into mar_1128. The sum of 1175 gives Par[24] in mar_1151.
					IntPtr mar_1128 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[47]);
					IntPtr mar_1129 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[46]);
					IntPtr mar_1130 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[45]);
					IntPtr mar_1131 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_1132 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_1133 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_1134 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_1135 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_1136 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_1137 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_1138 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_1139 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_1140 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1141 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1142 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1143 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1144 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1145 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1146 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1147 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1148 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1149 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1150 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1151 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1152 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1153 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1154 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1155 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1156 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1157 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1158 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1159 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1160 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1161 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1162 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1163 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1164 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1165 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1166 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1167 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1168 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1169 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1170 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1171 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1172 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1173 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1174 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1175 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// mar_1175 (Par[0]) comes first, and mar_1128 (Par[47]) stands alone on the
					// final line.
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1175.ToPointer(),(sbyte*)mar_1174.ToPointer(),(sbyte*)mar_1173.ToPointer(),
						(sbyte*)mar_1172.ToPointer(),(sbyte*)mar_1171.ToPointer(),(sbyte*)mar_1170.ToPointer(),(sbyte*)mar_1169.ToPointer(),
						(sbyte*)mar_1168.ToPointer(),(sbyte*)mar_1167.ToPointer(),(sbyte*)mar_1166.ToPointer(),(sbyte*)mar_1165.ToPointer(),
						(sbyte*)mar_1164.ToPointer(),(sbyte*)mar_1163.ToPointer(),(sbyte*)mar_1162.ToPointer(),(sbyte*)mar_1161.ToPointer(),
						(sbyte*)mar_1160.ToPointer(),(sbyte*)mar_1159.ToPointer(),(sbyte*)mar_1158.ToPointer(),(sbyte*)mar_1157.ToPointer(),
						(sbyte*)mar_1156.ToPointer(), (sbyte*)mar_1155.ToPointer(),(sbyte*)mar_1154.ToPointer(), (sbyte*)mar_1153.ToPointer(),
						(sbyte*)mar_1152.ToPointer(),(sbyte*)mar_1151.ToPointer(),(sbyte*)mar_1150.ToPointer(),(sbyte*)mar_1149.ToPointer(),
						(sbyte*)mar_1148.ToPointer(),(sbyte*)mar_1147.ToPointer(),(sbyte*)mar_1146.ToPointer(),(sbyte*)mar_1145.ToPointer(),
						(sbyte*)mar_1144.ToPointer(), (sbyte*)mar_1143.ToPointer(),(sbyte*)mar_1142.ToPointer(), (sbyte*)mar_1141.ToPointer(),
						(sbyte*)mar_1140.ToPointer(),(sbyte*)mar_1139.ToPointer(),(sbyte*)mar_1138.ToPointer(),(sbyte*)mar_1137.ToPointer(),
						(sbyte*)mar_1136.ToPointer(),(sbyte*)mar_1135.ToPointer(),(sbyte*)mar_1134.ToPointer(),(sbyte*)mar_1133.ToPointer(),
						(sbyte*)mar_1132.ToPointer(), (sbyte*)mar_1131.ToPointer(),(sbyte*)mar_1130.ToPointer(), (sbyte*)mar_1129.ToPointer(),
						(sbyte*)mar_1128.ToPointer());
					break;
					
				// Forty-nine values use mar_1176 through mar_1224; the call below carries 51
				// arguments.
				case 49:
					// mar_1176 holds Par[48]. Number plus index is 1224, so Par[24] is mar_1200.
					IntPtr mar_1176 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[48]);
					IntPtr mar_1177 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[47]);
					IntPtr mar_1178 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[46]);
					IntPtr mar_1179 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[45]);
					IntPtr mar_1180 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_1181 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_1182 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_1183 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_1184 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_1185 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_1186 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_1187 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_1188 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_1189 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1190 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1191 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1192 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1193 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1194 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1195 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1196 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1197 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1198 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1199 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1200 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1201 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1202 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1203 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1204 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1205 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1206 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1207 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1208 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1209 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1210 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1211 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1212 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1213 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1214 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1215 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1216 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1217 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1218 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1219 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1220 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1221 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1222 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1223 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1224 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// The arguments are in Par order from mar_1224 to mar_1176, and the closing
					// pair, mar_1177 and mar_1176, is Par[47] and Par[48].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1224.ToPointer(),(sbyte*)mar_1223.ToPointer(),(sbyte*)mar_1222.ToPointer(),
						(sbyte*)mar_1221.ToPointer(),(sbyte*)mar_1220.ToPointer(),(sbyte*)mar_1219.ToPointer(),(sbyte*)mar_1218.ToPointer(),
						(sbyte*)mar_1217.ToPointer(),(sbyte*)mar_1216.ToPointer(),(sbyte*)mar_1215.ToPointer(),(sbyte*)mar_1214.ToPointer(),
						(sbyte*)mar_1213.ToPointer(),(sbyte*)mar_1212.ToPointer(),(sbyte*)mar_1211.ToPointer(),(sbyte*)mar_1210.ToPointer(),
						(sbyte*)mar_1209.ToPointer(),(sbyte*)mar_1208.ToPointer(),(sbyte*)mar_1207.ToPointer(),(sbyte*)mar_1206.ToPointer(),
						(sbyte*)mar_1205.ToPointer(), (sbyte*)mar_1204.ToPointer(),(sbyte*)mar_1203.ToPointer(), (sbyte*)mar_1202.ToPointer(),
						(sbyte*)mar_1201.ToPointer(),(sbyte*)mar_1200.ToPointer(),(sbyte*)mar_1199.ToPointer(),(sbyte*)mar_1198.ToPointer(),
						(sbyte*)mar_1197.ToPointer(),(sbyte*)mar_1196.ToPointer(),(sbyte*)mar_1195.ToPointer(),(sbyte*)mar_1194.ToPointer(),
						(sbyte*)mar_1193.ToPointer(), (sbyte*)mar_1192.ToPointer(),(sbyte*)mar_1191.ToPointer(), (sbyte*)mar_1190.ToPointer(),
						(sbyte*)mar_1189.ToPointer(),(sbyte*)mar_1188.ToPointer(),(sbyte*)mar_1187.ToPointer(),(sbyte*)mar_1186.ToPointer(),
						(sbyte*)mar_1185.ToPointer(),(sbyte*)mar_1184.ToPointer(),(sbyte*)mar_1183.ToPointer(),(sbyte*)mar_1182.ToPointer(),
						(sbyte*)mar_1181.ToPointer(), (sbyte*)mar_1180.ToPointer(),(sbyte*)mar_1179.ToPointer(), (sbyte*)mar_1178.ToPointer(),
						(sbyte*)mar_1177.ToPointer(),(sbyte*)mar_1176.ToPointer());
					break;
				// Fifty values, the largest count the guard lets through, use mar_1225 through
				// mar_1274, starting at 50·49/2 = 1225. The guard's limit and this last case must
				// agree: a count the guard allowed with no matching case would skip the switch and
				// leave p null.
				case 50:
					
					// Par[49] goes to mar_1225 first. The sum of 1274 puts Par[25] in mar_1249 and
					// Par[0] in mar_1274.
					IntPtr mar_1225 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[49]);
					IntPtr mar_1226 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[48]);
					IntPtr mar_1227 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[47]);
					IntPtr mar_1228 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[46]);
					IntPtr mar_1229 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[45]);
					IntPtr mar_1230 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[44]);
					IntPtr mar_1231 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[43]);
					IntPtr mar_1232 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[42]);
					IntPtr mar_1233 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[41]);
					IntPtr mar_1234 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[40]);
					IntPtr mar_1235 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[39]);
					IntPtr mar_1236 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[38]);
					IntPtr mar_1237 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[37]);
					IntPtr mar_1238 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[36]);
					IntPtr mar_1239 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[35]);
					IntPtr mar_1240 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[34]);
					IntPtr mar_1241 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[33]);
					IntPtr mar_1242 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[32]);
					IntPtr mar_1243 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[31]);
					IntPtr mar_1244 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[30]);
					IntPtr mar_1245 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[29]);
					IntPtr mar_1246 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[28]);
					IntPtr mar_1247 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[27]);
					IntPtr mar_1248 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[26]);
					IntPtr mar_1249 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[25]);
					IntPtr mar_1250 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[24]);
					IntPtr mar_1251 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[23]);
					IntPtr mar_1252 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[22]);
					IntPtr mar_1253 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[21]);
					IntPtr mar_1254 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[20]);
					IntPtr mar_1255 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[19]);
					IntPtr mar_1256 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[18]);
					IntPtr mar_1257 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[17]);
					IntPtr mar_1258 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[16]);
					IntPtr mar_1259 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[15]);
					IntPtr mar_1260 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[14]);
					IntPtr mar_1261 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[13]);
					IntPtr mar_1262 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[12]);
					IntPtr mar_1263 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[11]);
					IntPtr mar_1264 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[10]);
					IntPtr mar_1265 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[9]);
					IntPtr mar_1266 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[8]);
					IntPtr mar_1267 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[7]);
					IntPtr mar_1268 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[6]);
					IntPtr mar_1269 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[5]);
					IntPtr mar_1270 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[4]);
					IntPtr mar_1271 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[3]);
					IntPtr mar_1272 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[2]);
					IntPtr mar_1273 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[1]);
					IntPtr mar_1274 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Par[0]);
					// Fifty value pointers plus the handle and q make 52 arguments, the longest
					// call in the method. mar_1274 (Par[0]) comes first, and the closing three,
					// mar_1227 to mar_1225, are Par[47] to Par[49].
					p = Module.MPrintf(m_proxy_handle, q,(sbyte*)mar_1274.ToPointer(),(sbyte*)mar_1273.ToPointer(),(sbyte*)mar_1272.ToPointer(),
						(sbyte*)mar_1271.ToPointer(),(sbyte*)mar_1270.ToPointer(),(sbyte*)mar_1269.ToPointer(),(sbyte*)mar_1268.ToPointer(),
						(sbyte*)mar_1267.ToPointer(),(sbyte*)mar_1266.ToPointer(),(sbyte*)mar_1265.ToPointer(),(sbyte*)mar_1264.ToPointer(),
						(sbyte*)mar_1263.ToPointer(),(sbyte*)mar_1262.ToPointer(),(sbyte*)mar_1261.ToPointer(),(sbyte*)mar_1260.ToPointer(),
						(sbyte*)mar_1259.ToPointer(),(sbyte*)mar_1258.ToPointer(),(sbyte*)mar_1257.ToPointer(),(sbyte*)mar_1256.ToPointer(),
						(sbyte*)mar_1255.ToPointer(), (sbyte*)mar_1254.ToPointer(),(sbyte*)mar_1253.ToPointer(), (sbyte*)mar_1252.ToPointer(),
						(sbyte*)mar_1251.ToPointer(),(sbyte*)mar_1250.ToPointer(),(sbyte*)mar_1249.ToPointer(),(sbyte*)mar_1248.ToPointer(),
						(sbyte*)mar_1247.ToPointer(),(sbyte*)mar_1246.ToPointer(),(sbyte*)mar_1245.ToPointer(),(sbyte*)mar_1244.ToPointer(),
						(sbyte*)mar_1243.ToPointer(), (sbyte*)mar_1242.ToPointer(),(sbyte*)mar_1241.ToPointer(), (sbyte*)mar_1240.ToPointer(),
						(sbyte*)mar_1239.ToPointer(),(sbyte*)mar_1238.ToPointer(),(sbyte*)mar_1237.ToPointer(),(sbyte*)mar_1236.ToPointer(),
						(sbyte*)mar_1235.ToPointer(),(sbyte*)mar_1234.ToPointer(),(sbyte*)mar_1233.ToPointer(),(sbyte*)mar_1232.ToPointer(),
						(sbyte*)mar_1231.ToPointer(), (sbyte*)mar_1230.ToPointer(),(sbyte*)mar_1229.ToPointer(), (sbyte*)mar_1228.ToPointer(),
						(sbyte*)mar_1227.ToPointer(),(sbyte*)mar_1226.ToPointer(),(sbyte*)mar_1225.ToPointer());
					// Every case ends with break, so control always reaches the copy below with p
					// assigned by the one call that ran.
					break;
			}

			// The String(sbyte*) constructor reads bytes up to the first zero byte and decodes
			// them, so sResult is a managed copy that no longer depends on p. That is why it must
			// be built before FreeMemory releases the buffer. If MPrintf returns a null pointer,
			// this constructor yields String.Empty rather than throwing.
			string sResult = new string(p);
			
			// p goes to Module.FreeMemory together with the same m_proxy_handle that was passed when p was
			// produced. sResult was copied out on the line above and is not affected by this call.
			Module.FreeMemory(m_proxy_handle, p);
			
			// The format's copy is freed here; Module.MPrintf freed the values' copies.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(mar0);

			// The result returned here is never null, because a constructed string cannot be. This
			// sets it apart from the early return for more than 50 values, which is the method's
			// only null result.
			return sResult;
		}
	}
}
