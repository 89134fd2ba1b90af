/*
 * Configures an existing site entry in the IIS 6 directory service through
 * System.DirectoryServices and chooses between the IIS 6 and IIS 7 code paths. CreateSite_V60 and
 * ChangeSite_V6 follow the same steps. Each reads one property from a root entry to set a Matched
 * flag, then binds a second entry whose path includes a fixed site number. It calls a method on
 * that entry with a flag that depends on Matched, sets a fixed group of properties plus the
 * physical path, and commits. ChangeSite reads GetIISVersion and passes the call to ChangeSite_V7
 * or ChangeSite_V6.
 */
namespace IIS7 {
	using System;
	using System.Collections.Generic;
	using System.DirectoryServices;
	using System.Collections;
	
	public partial class IISHelper {
		/// <summary>
		/// CreateSite
		/// </summary>
		/// <param name="s">站点模型类</param>
		public bool CreateSite_V60(clsSite s,ref string Rt) {
			string DomianPath;
			string RootName;
			int SiteId;
			bool IsExists;
			bool Matched;
			// ret becomes true only after CommitChanges succeeds. Rt is written only on failure,
			// so callers should read it only when false is returned.
			bool ret=false;
			DirectoryEntry objVDirEntry,objRoot,appEntry;
			RootName = "";
			SiteId = 1;
			IsExists = true;
			DomianPath = s.Name;
			try {
				// The entry path is a resource prefix, then s.Name, then a resource suffix. A bad
				// path or a failed bind raises an exception that the outer catch turns into a
				// false result.
				objRoot = new DirectoryEntry(GetResource(27948) + DomianPath + GetResource(28516));
				// The upper-cased property value is compared with a resource string. If the
				// property has no value, Value is null and ToString throws, so the method returns
				// false with that message in Rt.
				Matched = objRoot.Properties[GetResource(28558)].Value.ToString().ToUpper() == GetResource(28574);
				objRoot.Dispose();
				// SiteId stays 1, so the path is always prefix + name + separator + "1" + suffix.
				objVDirEntry = new DirectoryEntry(string.Concat(new string[] {
					GetResource(27948),
					DomianPath,
					GetResource(28592),
					SiteId.ToString(),
					StringTable.StringLookup.GetText2(28278)
				}));
				if (!IsExists) {
					IEnumerator enumerator = objVDirEntry.Children.GetEnumerator();
					try {
						while (enumerator.MoveNext()) {
							DirectoryEntry entry = (DirectoryEntry)enumerator.Current;
							if (entry.Name == RootName) {
								try {
									objVDirEntry.Invoke(GetResource(28610), new string[] { entry.SchemaClassName, RootName });
									objVDirEntry.CommitChanges();
								} catch (Exception ex) {
									Rt = ex.Message;
									return false;
								}
							}
						}
					} finally {
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null) {
							disposable.Dispose();
						}
					}
				}
				if (!IsExists) {
					appEntry = objVDirEntry.Children.Add(RootName, StringTable.StringLookup.GetText2(28626));
				} else {
					appEntry = objVDirEntry;
				}
				// The flag passed to Invoke is the inverse of Matched: false when the value
				// matched and true when it did not.
				if (Matched) {
					appEntry.Invoke(StringTable.StringLookup.GetText2(28662), new object[] { false });
				} else {
					appEntry.Invoke(GetResource(28662), new object[] { true });
				}
				// These writes are held in the entry's property cache and saved together by
				// CommitChanges. An exception before the commit stores none of them.
				appEntry.Properties[GetResource(28482)][0] = RootName;
				appEntry.Properties[GetResource(28684)][0] = true;
				appEntry.Properties[GetResource(28708)][0] = false;
				appEntry.Properties[GetResource(28738)][0] = false;
				appEntry.Properties[GetResource(28764)][0] = true;
				appEntry.Properties[GetResource(28792)][0] = true;
				appEntry.Properties[GetResource(28828)][0] = false;
				appEntry.Properties[GetResource(28866)][0] = GetResource(28890);
				appEntry.Properties[GetResource(2302)][0] = s.PhyPath;
				// This extra property is set only when the root value did not match, the same case
				// in which Invoke received true.
				if (!Matched) {
					appEntry.Properties[StringTable.StringLookup.GetText2(28086)][0] = true;
				}
				appEntry.CommitChanges();
				ret = true;
			} catch (Exception e) {
				// The exception message goes back to the caller through Rt.
				Rt = e.Message;
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// ChangeSite
		/// </summary>
		/// <param name="s">站点模型类</param>
		public bool ChangeSite(clsSite s,string Olds,ref string Rt) {
			int version;
			bool isIis7OrLater;
			bool result;
			version = GetIISVersion();
			// For example, a version of 7 or higher goes to ChangeSite_V7, 6 goes to
			// ChangeSite_V6, and -1 is treated as an error.
			isIis7OrLater = version > 6;
			if (isIis7OrLater) {
				result = ChangeSite_V7(s,Olds,ref Rt);
			} else if ((version < 0)) {
				result = false;
				// No site method runs in this case. Rt gets a fixed resource message instead.
				Rt = StringTable.StringLookup.GetText2(27162);
			} else {
				// Versions 0 through 6 use the directory-service path.
				result = ChangeSite_V6(s,Olds,ref Rt);
			}
			return result;
		}
		/// <summary>
		/// ChangeSite
		/// </summary>
		/// <param name="s">站点模型类</param>
		public bool ChangeSite_V6(clsSite s,string Olds,ref string Rt) {
			string DomianPath;
			string RootName;
			int SiteId;
			bool IsExists;
			bool Matched;
			bool ret=false;
			DirectoryEntry de,objVDirEntry,appEntry;
			RootName = "";
			SiteId = 1;
			IsExists = true;
			// Unlike creation, the path uses s.Domain and not s.Name.
			DomianPath = s.Domain;
			try {
				// The steps match CreateSite_V60 except for the domain value, so the two methods
				// must be kept in step when either changes.
				de = new DirectoryEntry(GetResource(27948) + DomianPath + GetResource(28516));
				Matched = de.Properties[StringTable.StringLookup.GetText2(28558)].Value.ToString().ToUpper() == StringTable.StringLookup.GetText2(28574);
				de.Dispose();
				objVDirEntry = new DirectoryEntry(string.Concat(new string[] {
					StringTable.StringLookup.GetText2(27948),
					DomianPath,
					GetResource(28592),
					SiteId.ToString(),
					StringTable.StringLookup.GetText2(28278)
				}));
				if (!IsExists) {
					IEnumerator enumerator = objVDirEntry.Children.GetEnumerator();
					try {
						while (enumerator.MoveNext()) {
							DirectoryEntry entry = (DirectoryEntry)enumerator.Current;
							if (entry.Name == RootName) {
								objVDirEntry.Invoke(GetResource(28610), new string[] { entry.SchemaClassName, RootName });
								objVDirEntry.CommitChanges();
							}
						}
					} finally {
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null) {
							disposable.Dispose();
						}
					}
				}
				if (!IsExists) {
					appEntry = objVDirEntry.Children.Add(RootName, GetResource(28626));
				} else {
					appEntry = objVDirEntry;
				}
				if (Matched) {
					appEntry.Invoke(GetResource(28662), new object[] { false });
				} else {
					appEntry.Invoke(GetResource(28662), new object[] { true });
				}
				appEntry.Properties[StringTable.StringLookup.GetText2(28482)][0] = RootName;
				appEntry.Properties[GetResource(28684)][0] = true;
				appEntry.Properties[GetResource(28708)][0] = false;
				appEntry.Properties[GetResource(28738)][0] = false;
				appEntry.Properties[StringTable.StringLookup.GetText2(28764)][0] = true;
				appEntry.Properties[StringTable.StringLookup.GetText2(28792)][0] = true;
				appEntry.Properties[StringTable.StringLookup.GetText2(28828)][0] = false;
				appEntry.Properties[StringTable.StringLookup.GetText2(28866)][0] = StringTable.StringLookup.GetText2(28890);
				appEntry.Properties[GetResource(2302)][0] = s.PhyPath;
				// This is the same conditional property as in creation, so Matched decides the
				// final state in both methods.
				if (!Matched) {
					appEntry.Properties[GetResource(28086)][0] = true;
				}
				appEntry.CommitChanges();
				ret = true;
			} catch (Exception e) {
				// Any bind, property or commit failure ends up here, and the method returns false.
				Rt = e.Message;
				ret = false;
			}
			return ret;
		}
	}
}
