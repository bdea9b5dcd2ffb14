/*
 * Turns tab-separated table text into an array of TConfigLine objects through reflection, and back
 * again. Load reads a header row of field names and an optional comment row, maps each column to
 * the public field of the same name, converts each cell with ParseValue, ParseArray or
 * ParseJasonArray, and indexes rows in m_dataDic when a key name is set. Export reverses this with
 * AntiParseValue and AntiParseArray, using the stored header and comment rows. Load(config) and
 * Clone therefore work as text round-trips. GetLine needs the dictionary that Load or ReBuildDic
 * builds.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

/// <summary>
/// 配置基类
/// <para>用于实现加载表、读取表、动态表、导出表</para>
/// </summary>
public class ConfigBase<TConfigLine> : ScriptableObject, IConfig where TConfigLine : class
{
	//分隔字段
	const char SPLIT_FIELD = '\t';
	//分割数组
	const char SPLIT_ARRAY = ';';
    //分割子数组
    const char SPLIT_SUB_ARRAY = '#';

	/// <summary>
	/// The Parse and AntiParse helpers return these codes, and Load and Export turn the two failure
	/// codes into exceptions.
	/// </summary>
	public const int ERROR_CODE_SUCCESS = 0;     //转换成功
	public const int ERROR_CODE_PARSE_FAILED = 1;     //转换失败
	public const int ERROR_CODE_NOT_SUPPORT_TYPE = 2;     //数据类型不支持的

	/// <summary>
	/// Field types are matched against these by equality. Enums are instead found by checking that
	/// BaseType is Enum.
	/// </summary>
	static readonly Type TYPE_INT = typeof(int);
	static readonly Type TYPE_BOOL = typeof(bool);
	static readonly Type TYPE_FLOAT = typeof(float);
	static readonly Type TYPE_STRING = typeof(string);
	static readonly Type TYPE_VECTOR2 = typeof(Vector2);
	static readonly Type TYPE_VECTOR3 = typeof(Vector3);
	static readonly Type TYPE_ITEM = typeof(ItemInfo);
	static readonly Type TYPE_ENUM = typeof(Enum);
	static readonly Type TYPE_ROBOT = typeof(RobotInfo);
	static readonly Type TYPE_ITEM_MALL_PRICE = typeof(ItemMallPrice);

	/// <summary>
	/// Lets an empty array cell parse to a zero-length array instead of one empty element.
	/// </summary>
	static readonly string[] ZERO_STRINGS_ARRAY = new string[0];

	//数据实例数组
	public TConfigLine[] m_dataArr;
    //字段名数组
    public string[] m_fieldNames;
    //字段名注释数组
    public string[] m_fieldComments;
    //主键名
    public string m_keyName;
	//数据实例字典，用于Key索引(可选)
	Dictionary<object, TConfigLine> m_dataDic;
	//数据起始行
	int m_dataStartLine = 2;


    /// <summary>
    /// keyName must be the exact name of a public field. An empty name means no dictionary is
    /// built, so GetLine throws.
    /// </summary>
    protected ConfigBase(string keyName = "")
	{
		this.m_keyName = keyName;
	}

	/// <summary>
	/// 加载配置
	/// </summary>
	public void Load( string content )
	{
		if (string.IsNullOrEmpty(content))
		{
			throw new Exception(GetErrorMsg("配置加载内容为空"));
		}

		List<string> lines = MyUtil.StrToLines(content);
		int dataLen = lines.Count;

		//判断是否有数据类型注释行
		bool hasComments = false;
		// Row 1 counts as a comment row when it starts with "//", a tab, CR or LF. Data then
		// starts at row 2, otherwise at row 1, and the result array gets line count minus that
		// start.
		if (lines.Count > 1)
		{
			//^[\t|\r|\n|/]
			hasComments = lines[1].StartsWith("//") || lines[1].StartsWith("\t") || lines[1].StartsWith("\r") || lines[1].StartsWith("\n");
		}
		m_dataStartLine = hasComments ? 2 : 1;

		//数据实例列表
		TConfigLine[] list = new TConfigLine[ dataLen - m_dataStartLine ];

		//数据类的字段
		FieldInfo[] fields = typeof(TConfigLine).GetFields();

		//获取字段名列表
		string[] _fieldNames = lines[ 0 ].Split( SPLIT_FIELD );
		// This stays -1 if no header column equals m_keyName. No row then gets a key, and the
		// dictionary stays empty.
		int _keyIndex = -1;

		// The header and comment rows are kept so that Export can write them back unchanged.
		m_fieldNames = _fieldNames;
		m_fieldComments = hasComments ? lines[1].Split(SPLIT_FIELD) : null;

		//验证字段名
		bool _isSuccess = false;
		// Maps each column to its index in fields, or to -1 when no public field has that name;
		// such columns are skipped on every row.
		int[] _fieldMap = new int[_fieldNames.Length];
		for ( int i = 0; i < _fieldNames.Length; i++ )
		{
			bool _isMatch = false;

			//匹配字段
			for ( int j = 0; j < fields.Length; j++ )
			{
				FieldInfo _field = fields[ j ];
				if ( _fieldNames[ i ] == _field.Name )
				{
					_isMatch = true;
					_fieldMap[ i ] = j;

					//当前列为主键
					if ( _fieldNames[ i ] == m_keyName )
					{
						_keyIndex = i;
					}

					break;
				}
			}

			//未匹配到字段
			if (! _isMatch )
			{
				_fieldMap[ i ] = -1;
			}

			// The table is rejected only when no column matches any field. Unmatched columns alone
			// are allowed.
			_isSuccess = _isSuccess || _isMatch;
		}

		//匹配失败
		if ( _fieldNames.Length == 0 || ! _isSuccess )
		{
			throw new Exception(GetErrorMsg("配置格式错误"));
		}

		//字典用于索引数据，需要主键
		if (! string.IsNullOrEmpty( m_keyName ))
		{
			//字典实例
			m_dataDic = new Dictionary<object, TConfigLine>();
		}

		//初始化数据
		for ( int i = m_dataStartLine; i < dataLen; i++ )
		{
			string line = lines[ i ];
			// Cells are split on tabs.
			string[] strs = line.Split( SPLIT_FIELD );

			// TConfigLine must have a public parameterless constructor.
			TConfigLine data = (TConfigLine) Activator.CreateInstance(typeof(TConfigLine));

			object key = null;

			// A row with more cells than header columns throws. A row with fewer cells leaves its
			// remaining fields as the constructor left them. Error row numbers here are 1-based
			// file lines (i + 1).
			if ( strs.Length > _fieldMap.Length )
			{
				throw new Exception(GetErrorMsg("数据列数超过标题列数", i+1));
			}

			//遍历一列数据
			for ( int j = 0; j < strs.Length; j++ )
			{
				//实际数据
				string value = strs[ j ];

				//对应字段索引
				int index = _fieldMap[ j ];

				//有数据的列
				if ( value == null || index == -1 )
					continue;

				//赋值类型
				Type valueType = fields[ index ].FieldType;

				object _value;
				int _state;
				// A cell holding both '[' and ']' is read as a JSON array, otherwise it is split
				// on ';', and an empty cell becomes a zero-length array. For example, both "1;2;3"
				// and "[1,2,3]" give {1,2,3} for int[].
				if ( fields[index].FieldType.IsArray )
				{
					//处理数组
					if (value.IndexOf("[") != -1 && value.IndexOf("]") != -1)
					{
						//json数组
						_state = ParseJasonArray(valueType.GetElementType(), value, out _value);
					}
					else
					{
						_state = ParseArray(valueType.GetElementType(), string.IsNullOrEmpty(value) ?
							ZERO_STRINGS_ARRAY : value.Split(SPLIT_ARRAY), out _value);
					}
				}
				else
				{
					//非数组
					_state = ParseValue(valueType, value, out _value);
				}

				// A conversion failure in any cell aborts the whole load with an exception.
				if (_state == ERROR_CODE_SUCCESS)
				{
					fields[index].SetValue(data, _value);
				}
				else if (_state == ERROR_CODE_PARSE_FAILED)
				{
					throw new Exception(GetErrorMsg("数据格式转换失败", i + 1, _fieldNames[j]));
				}
				else if (_state == ERROR_CODE_NOT_SUPPORT_TYPE)
				{
					throw new Exception(GetErrorMsg("不支持的数据类型", i + 1, _fieldNames[j]));
				}

				//主键的列
				if ( j == _keyIndex )
				{
					// The key is the converted value, so an int key column stores boxed ints.
					// GetLine(5) finds that row but GetLine("5") does not.
					key = _value;
				}
			}

			//添加到数组中，首行配置数据在数组的开始位置
			list.SetValue( data, i - m_dataStartLine );

			//顺便添加进字典
			if (! string.IsNullOrEmpty( m_keyName ) && key != null )
			{
				// A repeated key throws. Rows whose key cell is null, such as an empty ItemInfo
				// cell, are not indexed.
				if (m_dataDic.ContainsKey( key ))
				{
					throw new Exception(GetErrorMsg("配置文件的主键重复", key, _fieldNames[0]));
				}
				m_dataDic.Add( key, data );
			}
		}
		//赋值
		m_dataArr = list;
	}

	//从ConfigBase读取数据列表
	public void Load(ConfigBase<TConfigLine> config)
	{
		// Goes through Export text, so this instance gets newly parsed line objects rather than
		// the other config's instances.
		Load(config.Export());
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public TConfigLine GetLine(object key)
	{
		// Throws when no dictionary exists, that is, no key name or no Load or ReBuildDic yet. A
		// missing key returns null.
		if (m_dataDic == null)
		{
			throw new Exception(GetErrorMsg("需要先构建字典"));
		}

		if (!m_dataDic.ContainsKey(key))
		{
			return null;
		}

		return m_dataDic[key];
	}

	/// <summary>
	/// 是否存在索引
	/// </summary>
	public bool HasLine(object key)
	{
		// Unlike GetLine, this reports false instead of throwing when there is no dictionary.
		if (m_dataDic == null)
		{
			return false;
		}

		return m_dataDic.ContainsKey(key);
	}

	/// <summary>
	/// 构建字典
	/// </summary>
	public void ReBuildDic()
	{
		// m_dataDic is a private Dictionary, which Unity does not serialize, so a loaded asset has
		// m_dataArr but no index until this runs. With no key name or no rows, it returns early
		// and leaves any earlier dictionary in place.
		if (string.IsNullOrEmpty(m_keyName) || m_dataArr == null || 0 == m_dataArr.Length)
		{
			return;
		}

		m_dataDic = new Dictionary<object, TConfigLine>();
		// Requires a public field named exactly m_keyName. Keys are boxed field values, the same
		// types that Load produces.
		FieldInfo _keyField = typeof(TConfigLine).GetField(m_keyName);
		for (int i = 0; i < m_dataArr.Length; i++)
		{
			object key = _keyField.GetValue(m_dataArr[i]);
			if (m_dataDic.ContainsKey(key))
			{
				throw new Exception(GetErrorMsg("配置文件的主键重复", key));
			}
			m_dataDic.Add(key, m_dataArr[i]);
		}
	}

	/// <summary>
	/// 导出配置
	/// </summary>
	public string Export()
	{
		// Export relies on m_fieldNames from an earlier Load and writes columns in that stored
		// header order.
		StringBuilder sb = new StringBuilder();

		//数据类的字段
		FieldInfo[] fields = typeof(TConfigLine).GetFields();

		//获取字段名列表
		string[] _fieldNames = m_fieldNames;
		int[] _fieldMap = new int[_fieldNames.Length];
		for (int i = 0; i < _fieldNames.Length; i++)
		{
			bool isSuccess = false;

			//匹配字段
			for (int j = 0; j < fields.Length; j++)
			{
				FieldInfo _field = fields[j];
				if (_fieldNames[i] == _field.Name)
				{
					isSuccess = true;
					_fieldMap[i] = j;

					break;
				}
			}

			//未匹配到字段
			if (!isSuccess)
			{
				_fieldMap[i] = -1;
			}
		}

		//写入标题行
		AppendLine(sb, _fieldNames);

		//判断是否有类型注释行
		if (m_fieldComments != null)
		{
			// Writing the comment row back lets a reload find the same data start row.
			AppendLine(sb, m_fieldComments);
		}

		//写入数据
		for (int i = 0; i < m_dataArr.Length; i++)
		{
			string[] datas = new string[_fieldNames.Length];

			//遍历每一列数据
			for (int j = 0; j < _fieldNames.Length; j++)
			{
				//数据类字段的索引
				int fieldIndex = _fieldMap[j];

				//数据类的字段，列表中无此字段名
				if (fieldIndex == -1)
				{
					// A column with no matching field stays null in datas, and StringBuilder
					// writes nothing for it, so the cell comes out empty.
					continue;
				}

				int errCode;
				string result;
				object value = fields[fieldIndex].GetValue(m_dataArr[i]);
				Type valueType = fields[fieldIndex].FieldType;
				if (valueType.IsArray)
				{
					//处理数组[数据单元素_含分割符]
					errCode = AntiParseArray(valueType.GetElementType(), (Array)value, out result);
				}
				else
				{
					//非数组类型[数据完整]
					errCode = AntiParseValue(valueType, value, out result);
				}

				if (errCode == ERROR_CODE_SUCCESS)
				{
					datas[j] = result;
				}
				else if (errCode == ERROR_CODE_PARSE_FAILED)
				{
					// Here i + 1 is the 1-based index into m_dataArr, not a file line as in Load.
					throw new Exception(GetErrorMsg("数据格式转换失败", i + 1, _fieldNames[j]));
				}
				else if (errCode == ERROR_CODE_NOT_SUPPORT_TYPE)
				{
					throw new Exception(GetErrorMsg("不支持的数据类型", i + 1, _fieldNames[j]));
				}
			}

			//写入数据
			AppendLine(sb, datas);
		}

		return sb.ToString();
	}

	/// <summary>
	/// 克隆一份配置
	/// </summary>
	public object Clone()
	{
		// The copy is a new ScriptableObject of the same runtime type. It is filled from exported
		// text, so its rows are separate objects, and its dictionary depends on its own m_keyName.
		ConfigBase<TConfigLine> config = ScriptableObject.CreateInstance(GetType()) as ConfigBase<TConfigLine>;
		config.Load(Export());
		return config;
	}


	/// <summary>
	/// Joins cells with tabs and ends each row with CRLF, which matches the separators Load splits
	/// on.
	/// </summary>
	void AppendLine(StringBuilder sb, string[] data)
	{
		for (int j = 0; j < data.Length; j++)
		{
			if (j > 0)
				sb.Append("\t");
			sb.Append(data[j]);
		}
		sb.Append("\r\n");
	}

	public void Clear()
	{
		// Because m_keyName is also nulled, a later ReBuildDic returns early and a later Load
		// builds no dictionary. The old dictionary is emptied rather than removed, so GetLine then
		// returns null instead of throwing.
		this.m_fieldNames = null;
		this.m_fieldComments = null;
		this.m_keyName = null;
		if (this.m_dataArr != null)
		{
			for (int i = 0; i < this.m_dataArr.Length; i++)
			{
				// The array keeps its length; only its entries are reset.
				this.m_dataArr[i] = default(TConfigLine);
			}
		}
		if (this.m_dataDic != null)
		{
			this.m_dataDic.Clear();
		}
	}

	/// <summary>
	/// 转换非数组类型的数据
	/// </summary>
	static int ParseValue(Type type, string value, out object result)
	{
		// Empty cells give 0, false or zero vectors with success for int, float, bool and vectors,
		// and null for ItemInfo, RobotInfo and ItemMallPrice. A string is returned as it is.
		bool _isSuccess = true;
		//赋值类型为字符串
		if (type == TYPE_STRING)
		{
			result = value;
		}
		//赋值类型为int
		else if (type == TYPE_INT)
		{
			int _intValue = 0;
			if (!string.IsNullOrEmpty(value))
			{
				_isSuccess = int.TryParse( value, out _intValue );
			}
			result = _intValue;
		}
		//赋值类型为float
		else if ( type == TYPE_FLOAT)
		{
			float _floatValue = 0f;
			if (!string.IsNullOrEmpty(value))
			{
				_isSuccess = float.TryParse( value, out _floatValue );
			}
			result = _floatValue;
		}
		//赋值类型为bool
		else if ( type == TYPE_BOOL)
		{
			bool _boolValue = false;
			if (!string.IsNullOrEmpty(value))
			{
				_isSuccess = bool.TryParse( value, out _boolValue );
			}
			result = _boolValue;
		}
		//赋值类型为enum
		else if ( type.BaseType == TYPE_ENUM)
		{
			Enum _enumValue;
			try
			{
				// Enum names are matched case-sensitively, and an empty or unknown name counts as
				// a parse failure.
				_enumValue = Enum.Parse( type, value, false) as Enum;
			}
			catch (Exception)
			{
				_enumValue = null;
				_isSuccess = false;
			}
			result = _enumValue;
		}
		//赋值类型为Vector2
		else if ( type == TYPE_VECTOR2)
		{
			Vector2 _vectorValue = Vector2.zero;
			if (!string.IsNullOrEmpty(value))
			{
				//兼容Json格式数据
				char[] splitChar = new char[] { SPLIT_SUB_ARRAY };
				// The separator is '#' if present, else ';', so "1.5#2" and "1.5;2" both give
				// (1.5, 2). Inside an array cell already split on ';', elements must use '#':
				// "1#2;3#4" gives two vectors.
				if (value.IndexOf(SPLIT_SUB_ARRAY) == -1)
				{
					splitChar[0] = SPLIT_ARRAY;
				}
				string[] vector = value.Split(splitChar);
				// Exactly two parts are needed; a Vector3 needs exactly three.
				if ( vector.Length == 2)
				{
					float _vectorPart = 0f;
					_isSuccess &= float.TryParse( vector[0], out _vectorPart );
					_vectorValue.x = _vectorPart;
					_isSuccess &= float.TryParse( vector[1], out _vectorPart );
					_vectorValue.y = _vectorPart;
				}
				else
				{
					_isSuccess = false;
				}
			}
			result = _vectorValue;
		}
		//赋值类型为Vector3
		else if ( type == TYPE_VECTOR3)
		{
			Vector3 _vec3 = Vector3.zero;
			if (!string.IsNullOrEmpty(value))
			{
                //兼容Json格式数据
                char[] splitChar = new char[] { SPLIT_SUB_ARRAY };
                if (value.IndexOf(SPLIT_SUB_ARRAY) == -1)
                {
                    splitChar[0] = SPLIT_ARRAY;
                }
                string[] vector3 = value.Split(splitChar);
				if ( vector3.Length == 3 )
				{
					_isSuccess &= float.TryParse( vector3[0], out _vec3.x );
					_isSuccess &= float.TryParse( vector3[1], out _vec3.y );
					_isSuccess &= float.TryParse( vector3[2], out _vec3.z );
				}
				else
				{
					_isSuccess = false;
				}
			}
			result = _vec3;
		}
		//赋值类型为ItemInfo
		else if ( type == TYPE_ITEM)
		{
			if (!string.IsNullOrEmpty(value))
			{
				ItemInfo _info = new ItemInfo();
                //兼容Json格式数据
                char[] splitChar = new char[] { SPLIT_SUB_ARRAY };
                if (value.IndexOf(SPLIT_SUB_ARRAY) == -1)
                {
                    splitChar[0] = SPLIT_ARRAY;
                }
                string[] _infos = value.Split(splitChar);
				// Needs at least two parts, ID and cnt, with an optional day. For example,
				// "1001#5#7" gives ID 1001, cnt 5 and day 7, and extra parts beyond three are
				// ignored.
				if ( _infos.Length >= 2)
				{
					_isSuccess &= int.TryParse( _infos[0], out _info.ID );
					_isSuccess &= int.TryParse( _infos[1], out _info.cnt );

					if (_infos.Length > 2)
					{
						_isSuccess &= float.TryParse( _infos[2], out _info.day );
					}
				}
				else
				{
					_isSuccess = false;
				}
				result = _info;
			}
			else
			{
				result = null;
			}
		}
		//赋值类型为RobotInfo
		else if ( type == TYPE_ROBOT)
		{
			if (!string.IsNullOrEmpty(value))
			{
				RobotInfo _info = new RobotInfo();
                //兼容Json格式数据
                char[] splitChar = new char[] { SPLIT_SUB_ARRAY };
                if (value.IndexOf(SPLIT_SUB_ARRAY) == -1)
                {
                    splitChar[0] = SPLIT_ARRAY;
                }
                string[] _infos = value.Split(splitChar);
				// Needs exactly two parts. lvl is kept as text and only num is parsed as an int.
				if ( _infos.Length == 2)
				{
					_info.lvl = _infos[0];
					_isSuccess &= int.TryParse( _infos[1], out _info.num );

				}
				else
				{
					_isSuccess = false;
				}
				result = _info;
			}
			else
			{
				result = null;
			}
		}
		//赋值类型为ItemMallPrice
		else if ( type == TYPE_ITEM_MALL_PRICE)
		{
			if (!string.IsNullOrEmpty(value))
			{
				ItemMallPrice _info = new ItemMallPrice();
                //兼容Json格式数据
                char[] splitChar = new char[] { SPLIT_SUB_ARRAY };
                if (value.IndexOf(SPLIT_SUB_ARRAY) == -1)
                {
                    splitChar[0] = SPLIT_ARRAY;
                }
                string[] _infos = value.Split(splitChar);
				// Reads time, then price, then an optional money type name. An empty third part
				// gives NONE, while an unknown name fails the cell and also sets NONE.
				if ( _infos.Length >= 2)
				{
					_isSuccess &= float.TryParse( _infos[0], out _info.time );
					_isSuccess &= int.TryParse( _infos[1], out _info.price );

					if (_infos.Length > 2)
					{
						try
						{
							if (string.IsNullOrEmpty(_infos[2]))
							{
								_info.type = EnumMoneyType.NONE;
							}
							else
							{
								_info.type = (EnumMoneyType)Enum.Parse(typeof(EnumMoneyType), _infos[2], false);
							}
						}
						catch (Exception)
						{
							_isSuccess = false;
							_info.type = EnumMoneyType.NONE;
						}
					}
				}
				else
				{
					_isSuccess = false;
				}
				result = _info;
			}
			else
			{
				result = null;
			}
		}
		//赋值类型不支持
		else
		{
			// Load and Export throw on this code, so each public field named in the header must be
			// one of the types handled above.
			result = null;
			return ERROR_CODE_NOT_SUPPORT_TYPE;
		}

		if (!_isSuccess)
		{
			return ERROR_CODE_PARSE_FAILED;
		}
		return ERROR_CODE_SUCCESS;
	}

    //从json串解析数组
    static int ParseJasonArray(Type eleType, string jsonStr, out object result)
    {
        object _value;
        int _state = ERROR_CODE_SUCCESS;
        // Each JSON element is turned back into text with ToString and run through ParseValue. For
        // example, [1,2,3] yields "1", "2" and "3".
        JsonData json = JsonMapper.ToObject(jsonStr);
        int len = json.Count;
        Array array = Array.CreateInstance(eleType, len);

        for (int i = 0; i < len; ++i)
        {
            _state = ParseValue(eleType, json[i].ToString(), out _value);
            if (_state != ERROR_CODE_SUCCESS)
            {
                // Stops at the first failed element and returns the partly filled array with the
                // failure code; the caller discards the array and throws.
                break;
            }
            array.SetValue(_value, i);
        }
        result = array;
        return _state;
    }

	//解析数据列表
	static int ParseArray(Type eleType, string[] values, out object result)
	{
		object _value;
		int _state = ERROR_CODE_SUCCESS;
		// The array length equals the number of ';'-separated parts, so "1;;2" gives three
		// elements, and its empty middle part parses as 0 for int.
		Array array = Array.CreateInstance(eleType, values.Length);

		for (int i = 0; i < array.Length; i++)
		{
			//转换数据
			_state = ParseValue(eleType, values[i], out _value);
			if (_state != ERROR_CODE_SUCCESS)
			{
				break;
			}

			//添加数组成员
			array.SetValue(_value, i);
		}

		result = array;
		return _state;
	}


	/// <summary>
	/// 逆向转换非数组类型的数据
	/// </summary>
	static int AntiParseValue(Type type, object value, out string result)
	{
		//数据类型为字符串
		if (type == TYPE_STRING)
		{
			// Does the reverse of ParseValue: compound types are written with '#', so they stay
			// intact when AntiParseArray joins elements with ';'.
			result = (string)value;
		}
		//数据类型为int
		else if (type == TYPE_INT)
		{
			result = value.ToString();
		}
		//数据类型为float
		else if (type == TYPE_FLOAT)
		{
			result = value.ToString();
		}
		//数据类型为bool
		else if (type == TYPE_BOOL)
		{
			// bool.TryParse ignores case, so "TRUE" and "FALSE" load back correctly.
			result = ((bool)value) ? "TRUE" : "FALSE";
		}
		//数据类型为enum
		else if (type.BaseType == TYPE_ENUM)
		{
			// Names are written in upper case while ParseValue matches them case-sensitively, so a
			// round trip needs enum members whose names are already upper case.
			result = value.ToString().ToUpper();
		}
		//数据类型为Vector2
		else if (type == TYPE_VECTOR2)
		{
			if (value != null)
			{
				Vector2 vectorValue = (Vector2)value;
				result = string.Format("{0}#{1}",
					vectorValue.x, vectorValue.y);
			}
			else
			{
				result = null;
			}
		}
		//数据类型为Vector3
		else if (type == TYPE_VECTOR3)
		{
			if (value != null)
			{
				Vector3 vectorValue = (Vector3)value;
                result = string.Format("{0}#{1}#{2}",
					vectorValue.x, vectorValue.y, vectorValue.z);
			}
			else
			{
				result = null;
			}
		}
		//数据类型为ItemInfo
		else if (type == TYPE_ITEM)
		{
			if (value != null)
			{
				ItemInfo itemValue = (ItemInfo)value;
				// A day of 0 is left out, matching the optional third part in ParseValue. For
				// example, ID 1001, cnt 5 and day 0 give "1001#5".
				if (itemValue.day == 0f)
				{
					result = string.Format("{0}#{1}", itemValue.ID, itemValue.cnt);
				}
				else
				{
					result = string.Format("{0}#{1}#{2}", itemValue.ID, itemValue.cnt, itemValue.day);
				}
			}
			else
			{
				result = null;
			}
		}
		//数据类型为RobotInfo
		else if (type == TYPE_ROBOT)
		{
			if (value != null)
			{
				RobotInfo robotValue = (RobotInfo)value;
				result = string.Format("{0}#{1}", robotValue.lvl, robotValue.num);
			}
			else
			{
				result = null;
			}
		}
		//数据类型为ItemMallPrice
		else if (type == TYPE_ITEM_MALL_PRICE)
		{
			if (value != null)
			{
				ItemMallPrice mallPrice = (ItemMallPrice)value;
				// NONE is left out, the same way an absent third part reloads as NONE.
				if (mallPrice.type == EnumMoneyType.NONE)
				{
					result = string.Format("{0}#{1}", mallPrice.time, mallPrice.price);
				}
				else
				{
					result = string.Format("{0}#{1}#{2}", mallPrice.time, mallPrice.price, mallPrice.type.ToString().ToUpper());
				}
			}
			else
			{
				result = null;
			}
		}
		//数据类型不支持
		else
		{
			result = null;
			return ERROR_CODE_NOT_SUPPORT_TYPE;
		}

		return ERROR_CODE_SUCCESS;
	}

	/// <summary>
	/// 逆向解析数据列表
	/// </summary>
	static int AntiParseArray(Type eleType, Array values, out string result)
	{
		// A null array is written as an empty cell, which Load reads back as a zero-length array.
		// After a round trip, null and empty arrays look the same.
		StringBuilder sb = new StringBuilder();
		int _state = ERROR_CODE_SUCCESS;
		//数组为空直接返回null
		if (values == null)
		{
			result = null;
			return _state;
		}

		for (int i = 0; i < values.Length; i++)
		{
			//转换数据 
			string _value;
			// Stops at the first element that cannot be written; Export then throws on the
			// returned code.
			_state = AntiParseValue(eleType, values.GetValue(i), out _value);
			if (_state != ERROR_CODE_SUCCESS)
			{
				break;
			}

			//数组存储间隔
			if (i > 0)
			{
				sb.Append(';');
			}

			//添加数组成员
			sb.Append(_value);
		}

		result = sb.ToString();
		return _state;
	}


	/// <summary>
	/// Builds the message with the line type name, then the row and the column. Either may be blank
	/// when not given.
	/// </summary>
	static string GetErrorMsg(string message, object row = null, object field = null)
	{
		return string.Format("【配置】{0}\n{1} 行:{2} 列:{3}",
			message, typeof(TConfigLine), row, field);
	}
}
