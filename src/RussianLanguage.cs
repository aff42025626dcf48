/*
 * Supplies Russian text for user-facing messages by overriding string properties of
 * DefaultLanguage. Any message not overridden here keeps the base class's text.
 */
namespace Imazer
{
	public class RussianLanguage : DefaultLanguage
	{
		public override string Msg_InterruptByUser
		{
			get { return "Конвертирование прервано пользователем."; }			
		}

		public override string Msg_NoImages
		{
			get { return "Не выбраны картинки для конвертации.";}
		}

		public override string Msg_WrongDestImageWidthOrHeight
		{
			// The {0} placeholder takes the file name through string formatting. Keep it in any
			// reworded text, or the name is lost.
			get { return "Ошибка при конвертации файла \"{0}\".\nШирина и высота результирующей картинки должны быть положительными.";}
		}

		public override string Msg_WrongSrcImageWidthOrHeight
		{
			get { return "Ошибка при конвертации файла \"{0}\".\nШирина и высота исходной картинки должны быть положительными.";}
		}

		public override string Msg_ConvertionCompleted
		{
			get{ return "Конвертация успешно завершена."; }
		}

		public override string Msg_RewriteFile
		{
			// This text is a yes/no question about overwriting the file named in {0}. Its answer
			// decides whether that file is replaced.
			get { return "Файл \"{0}\" уже существует.\nВы действительно хотите его перезаписать?"; }
		}

		public override string Msg_ErrorWhileConvert
		{
			// This text points the user to Error.log, the file Utils.WriteLog appends to. Renaming
			// that file means updating this text.
			get { return "Ошибка при конвертации.\nСм. детали в файле Error.log."; }
		}

		public override string Msg_OutOfMemory
		{
			get { return "Размер картинки достаточно велик.\nЕе конвертирование займет продолжительное время.\nВы хотите продолжить?"; }
		}

		public override string Msg_OutOfMemoryForExperimentalMethod
		{
			get { return "Размер картинки слишком велик. Извините... \nНичего не получится."; }
		}

		public override string Msg_NoFileOrDirectory
		{
			get { return "Файл или каталлог не существует.";}
		}
	}
}
