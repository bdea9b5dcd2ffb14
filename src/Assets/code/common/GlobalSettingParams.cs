/*
 * Holds the game's global settings as a string-to-float table, seeded from the default setting
 * config and overlaid with values the player saved in PlayerPrefs. Construction runs init once and
 * publishes the instance through the static singleton field. Reads return a fallback for unknown
 * keys. Every successful write re-exports the whole table and stores it at once, so the saved
 * string always matches the in-memory table. Booleans share the float table and are stored as 1 or
 * 0.
 */
using System.Collections.Generic;
using UnityEngine;


      public class GlobalSettingParam
      {
                /// <summary>
                /// Registers itself as the static singleton before loading; a second construction
                /// only logs an error and then replaces the earlier instance.
                /// </summary>
                public GlobalSettingParam()
                {
                          if(singleton != null)
                          {
                                    Logger.Error("GlobalBattleParams is a singleton,but instance multi");
                          }
                          singleton = this;
                          init();

                }


                private void init()
                {
                          // Only keys present in the default config ever enter the table;
                          // Dictionary.Add throws if that config repeats a key.
                          m_settingParam = new Dictionary<string,float>();
                          defaultSetting = ConfigManager.GetConfig<Configtb_setting>();
                          foreach(var setting in defaultSetting.m_dataArr)
                          {
                                    m_settingParam.Add(setting.key, setting.value);
                          }

                          userSetting =  ScriptableObject.CreateInstance<Configtb_setting>();
                          string saveSign = getSaveSignStr();
                          string tempParams =  PlayerPrefs.GetString(saveSign,"");
                          //如果PlayerPrefs存储的数据为空，则用游戏默认值
                          if(tempParams == "")
                          {
                                    return ;
                          }
                          try
                          {
                                    // The stored text is URL-unescaped here because saveSetting
                                    // URL-escapes it before storing.
                                    userSetting.Load( WWW.UnEscapeURL(tempParams));
                          }
                          catch
                          {
                                    // Unparseable saved data is deleted, so later launches start
                                    // from defaults instead of failing on the same string again.
                                    PlayerPrefs.DeleteKey(saveSign);
                                    return ;
                          }
                          //遍历用户数据，如果默认表中有一样key，则复制过来 
                          foreach(Configtb_settingLine line in  userSetting.m_dataArr)
                          {
                                    // Saved keys that are no longer in the defaults are dropped
                                    // here, so a removed setting does not come back from old save
                                    // data.
                                    if(m_settingParam.ContainsKey(line.key))
                                    {
                                            m_settingParam[line.key] =  line.value;
                                    }
                          }


                }



                public bool GetSettingParamBool(string key)
                {
                          if(m_settingParam.ContainsKey(key))
                          {
                                    // True only when the stored value is exactly 1; any other
                                    // value, or an unknown key, reads as false.
                                    return m_settingParam[key] == 1;
                          }
                          return false;
                }

                public float GetSettingParamFloat(string key)
                {
                          if(m_settingParam.ContainsKey(key))
                          {
                                    // Unknown keys read as 0 rather than throwing.
                                    return m_settingParam[key];
                          }
                          return 0;
                }

                public void SetSettingParamBool(string key, bool value)
                {
                          SetSettingParamFloat(key,value ? 1 : 0);
                }

                public void SetSettingParamFloat(string key, float value)
                {
                          // Unknown keys are ignored and nothing is saved, so callers cannot add
                          // new settings at runtime.
                          if(m_settingParam.ContainsKey(key))
                          {
                                   m_settingParam[key] = value;
                                   saveSetting();
                          }
                }

                public void saveSetting()
                {
                          Configtb_setting saveConfig = ScriptableObject.CreateInstance<Configtb_setting>();
                          // The default config is loaded first and its rows are then replaced with
                          // the current table, so the export holds one row per known key with its
                          // current value.
                          saveConfig.Load(defaultSetting);
                          saveConfig.m_dataArr = SaveArray();

                          string saveStr = saveConfig.Export();
                          string saveSign = getSaveSignStr();
                          // Escaped before storing; init reverses this with UnEscapeURL.
                          PlayerPrefs.SetString(saveSign , WWW.EscapeURL(saveStr));
                }
        
          private string getSaveSignStr()
          {
               return SAVE_SIGN;
          }         
          
          /**
          * 将当前参数保存至数组中，用于存储
          */
          public Configtb_settingLine[] SaveArray()
          {
                        var returnArray = new List<Configtb_settingLine>();

                        // Builds one new line per table entry, in the dictionary's enumeration
                        // order, so the returned array is separate from the table.
                        foreach(KeyValuePair<string,float> a in m_settingParam)
                        {
                                     Configtb_settingLine line = new Configtb_settingLine();
                                     line.key = a.Key;
                                     line.value = m_settingParam[a.Key];
                                     returnArray.Add(line);
                        }

                        return returnArray.ToArray();

          }

          private Dictionary<string,float>    m_settingParam;
          public static GlobalSettingParam singleton;
          private Configtb_setting defaultSetting;
          /// <summary>
          /// Used only as a parse target in init; its values are copied into m_settingParam.
          /// </summary>
          private Configtb_setting userSetting;

        public const string KEY_MUSIC = "Music";
        public const string KEY_SOUND = "Sound";
        public const string KEY_VOICE = "Voice";
        public const string KEY_SHAKE = "Shake";
        public    const string SAVE_SIGN = "PlayerPrefs";

}
