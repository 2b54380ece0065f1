namespace BaseConnectionModule.BusinessObjects.Forces {
	using System;
	using System.Runtime.Serialization;
	using BIMCommonUtils.Converters.Units;

	/// <summary>
	/// Представляет пару данных, содержащих значения силы взаимодействия
	/// вдоль и поперек оси стержня.
	/// </summary>
	[Serializable]
	public class ForcesPair : NotifyObject, ISerializable {
		#region fields

		/// <summary>
		/// Делегат предназначен для обработки событий,
		/// генерируемых при изменении состояния объектов типа
		/// <see cref="ForcesPair"/>.
		/// </summary>
		public delegate void ItemChanged(ForcesPair item, string property, int itemIndex);

		/// <summary>
		/// Kept private behind the OnItemChanged accessors so only this class can raise it.
		/// </summary>
		private event ItemChanged itemChanged;

		private int index;

		private double nForce;

		private double vzForce;

		#endregion
		#region constructors

		public ForcesPair(int index) {
			this.index = index;
		}

		/// <summary>
		/// A pair read from a file, under the keys that GetObjectData writes.
		/// </summary>
		public ForcesPair(SerializationInfo info, StreamingContext context) {
			index = info.GetInt32("Index");
			nForce = info.GetDouble("NForce");
			vzForce = info.GetDouble("VzForce");
		}

		#endregion
		#region events

		/// <summary>
		/// Метод обрабатывает события объекта типа <see cref="ForcesPair"/>.
		/// </summary>
		public event ItemChanged OnItemChanged {
			add { itemChanged += value; }
			remove { itemChanged -= value; }
		}

		#endregion
		#region properties

		/// <summary>
		/// Возвращает Index, заданный для текущего набора сил.
		/// </summary>
		public int Index {
			get {
				return index;
			}
		}

		/// <summary>
		/// Возвращает и задает значение силы вдоль оси стержня.
		/// </summary>
		public double NForce {
			get { return nForce; }
			set {
				// Both notifications fire on every assignment, even when the value is unchanged.
				nForce = value;
				NotifyPropertyChanged("NForce");
				// The item event carries the index so a subscriber watching many pairs can tell
				// which one changed.
				RaiseItemChanged("NForce");
			}
		}

		/// <summary>
		/// Возвращает и задает значение силы поперек оси стержня.
		/// </summary>
		public double VzForce {
			get { return vzForce; }
			set {
				vzForce = value;
				NotifyPropertyChanged("VzForce");
				RaiseItemChanged("VzForce");
			}
		}

		#endregion
		#region methods

		/// <summary>
		/// Передает значения полей в объект типа <see cref="IParserParameters"/>.
		/// </summary>
		/// <param name="parser">Передаваемые значения.</param>
		/// <param name="paramer">Параметр отчета.</param>
		public void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer) {
			// Index 0 writes unsuffixed keys; any other index appends the index, e.g. index 2
			// gives "_NForce_2_".
			if (index == 0) {
				parser["_NForce_"] = UnitsHelper.GetDisplay(NForce, S.ForceUnit).ToString();
				parser["_VzForce_"] = UnitsHelper.GetDisplay(VzForce, S.ForceUnit).ToString();
			} else {
				parser["_NForce_" + index + "_"] = UnitsHelper.GetDisplay(NForce, S.ForceUnit).ToString();
				parser["_VzForce_" + index + "_"] =
					UnitsHelper.GetDisplay(VzForce, S.ForceUnit).ToString();
			}
			// The type key uses index + 1, unlike the value keys, so index 0 writes
			// "_NForceType_1_" and index 2 writes "_NForceType_3_". Only a strictly positive
			// NForce gets the NForceTypeRoz label; zero and negatives get NForceTypeSci.
			if (NForce > 0) {
				parser["_NForceType_" + (index + 1) + "_"] = Resources.CommonStrings.NForceTypeRoz;
				return;
			}
			parser["_NForceType_" + (index + 1) + "_"] = Resources.CommonStrings.NForceTypeSci;
		}

		/// <summary>
		/// Записывает данные объекта в объект типа <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info">Объект типа <see cref="SerializationInfo"/>.</param>
		/// <param name="context">Объект типа <see cref="StreamingContext"/>.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			// These names must match those read back when the object is deserialized.
			info.AddValue("Index", Index);
			info.AddValue("NForce", NForce);
			info.AddValue("VzForce", VzForce);
		}

		/// <summary>
		/// Устанавливает значения по умолчанию.
		/// </summary>
		public override void SetDefaultValues() {
			base.SetDefaultValues();
			// Assigned through the fields, so neither PropertyChanged nor OnItemChanged is raised
			// for the defaults.
			nForce = 10000;
			vzForce = 3000;
		}

		/// <summary>
		/// Уведомляет подписчиков о событиях текущего объекта.
		/// </summary>
		/// <param name="propertyName">Имя свойства, которое было изменено.</param>
		private void RaiseItemChanged(String propertyName) {
			// With no subscribers the change is not reported and no exception is thrown.
			if (itemChanged != null) itemChanged(this, propertyName, index);
		}

		#endregion
	}
}
