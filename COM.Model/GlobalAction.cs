/*
 * Swaps the application's DataGrid style by merging one ResourceDictionary into
 * Application.Current.Resources and removing the previous one. Loaded dictionaries are cached per
 * URI in _uriDict. G_OldDataGridDict tracks the currently merged style so that the next swap can
 * remove it. ChangeDataGridSryle builds the style path and stores it in
 * GlobalData.StyleSrttingPath. InitDataGridSryle reloads from that stored path, so it needs a
 * prior ChangeDataGridSryle call; otherwise the path is null and constructing the Uri throws.
 */
using HSUCF.WPF.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace COM.Model
{
    public static class GlobalAction
    {
        /// <summary>
        /// 保存皮肤缓存
        /// </summary>
        static Dictionary<Uri, ResourceDictionary> _uriDict;

        /// <summary>
        /// 默认皮肤
        /// </summary>
        public static ResourceDictionary G_OldSkinDict = null;
        /// <summary>
        /// 默认样式
        /// </summary>
        public static ResourceDictionary G_OldDataGridDict = null;
        /// <summary>
        /// 默认子皮肤
        /// </summary>
        public static ResourceDictionary G_OldColorStyleDict = null;

        static GlobalAction()
        {
            _uriDict = new Dictionary<Uri, ResourceDictionary>();
        }

        /// <summary>
        /// 切换DataGrid样式
        /// </summary>
        /// <param name="skinName"></param>
        public static void ChangeDataGridSryle(string datagridName, string skinName)
        {
            // For datagridName "Grid1" and skinName "Dark", StyleSrttingPath becomes
            // "Skin/Dark/DataGridStyle/Grid1.xaml". DefaultSrttingPath gets the same path with a
            // "Resource/" prefix, and it is not read here.
            GlobalData.DefaultSrttingPath = @"Resource/Skin/" + skinName + @"/DataGridStyle/" + datagridName + @".xaml";
            GlobalData.StyleSrttingPath = @"Skin/" + skinName + @"/DataGridStyle/" + datagridName + @".xaml";
            var _uri = new Uri(GlobalData.StyleSrttingPath, UriKind.RelativeOrAbsolute);
            ResourceDictionary _dict = null;
            if (_uriDict.ContainsKey(_uri))
            {
                _dict = _uriDict[_uri];
            }
            else
            {
                _dict = new ResourceDictionary() { Source = _uri };
                _uriDict.Add(_uri, _dict);
            }

            var oldResDict = Application.Current.Resources.MergedDictionaries;
            // If this exact instance is already merged, the method returns early. This avoids
            // adding it twice and keeps G_OldDataGridDict pointing at it.
            if (oldResDict.Contains(_dict))
            {
                return;
            }

            // The new dictionary is added before the old one is removed, so the DataGrid styles
            // are never missing in between. While both are merged, the later one wins for
            // duplicate keys.
            oldResDict.Add(_dict);

            if (G_OldDataGridDict != null)
            {
                oldResDict.Remove(G_OldDataGridDict);
            }

            G_OldDataGridDict = _dict;
        }

        /// <summary>
        /// 恢复默认DataGrid皮肤样式
        /// </summary>
        public static void InitDataGridSryle()
        {
            var _uri = new Uri(GlobalData.StyleSrttingPath, UriKind.RelativeOrAbsolute);
            ResourceDictionary _dict = null;
            if (_uriDict.ContainsKey(_uri))
            {
                // Unlike ChangeDataGridSryle, this always builds a fresh dictionary and replaces
                // the cached one, which forces the XAML to load again from its source.
                _dict = new ResourceDictionary() { Source = _uri };
                _uriDict[_uri] = _dict;
            }
            else
            {
                _dict = new ResourceDictionary() { Source = _uri };
                _uriDict.Add(_uri, _dict);
            }

            var oldResDict = Application.Current.Resources.MergedDictionaries;

            // The Contains check means a style removed elsewhere does not make this step fail.
            if (G_OldDataGridDict != null && oldResDict.Contains(G_OldDataGridDict))
            {
                oldResDict.Remove(G_OldDataGridDict);
            }
            //定位到默认背景皮肤

            oldResDict.Add(_dict);
            G_OldDataGridDict = _dict;
        }

    }
}
