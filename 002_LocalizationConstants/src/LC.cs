/*
 * Holds a fixed set of named string values in one static class, and each field's string is
 * identical to the field's own name. Callers can therefore refer to an entry by a compiler-checked
 * member instead of typing the text. Nothing here computes or looks anything up: the class only
 * stores the values, and any code that reads a field gets exactly the literal shown. The fields
 * have no ordering dependence and no member calls any other. Entries sit in runs that share a
 * prefix, such as button_, message_login_, tutorial_, notifications_ and error_.
 */
using System.Xml.Serialization;

namespace LocalizationConstants
{
  /// <summary>
  /// Being static, the class has no instances, and every field belongs to the type and is shared by
  /// all code that reads it. The fields are static but not const or readonly, so each read happens
  /// at runtime and an assignment anywhere would change the value seen by every later reader.
  /// </summary>
  public static class LC
  {

        /// <summary>
        /// The value is a literal equal to the field name. Renaming the field through a refactor
        /// leaves the string unchanged, and editing the string changes what every reader gets even
        /// though the name still looks the same.
        /// </summary>
        public static string app_name = "app_name";
        public static string pending_records_messages = "pending_records_messages";
        /// <summary>
        /// Button entries are not kept in one run. More appear at button_tutorial_skip,
        /// button_login, button_datepicker_clear, button_yes and button_login_google, so searching
        /// by the button_ prefix finds them all better than reading one block.
        /// </summary>
        public static string button_save = "button_save";
        public static string button_clear = "button_clear";
        public static string button_confirm = "button_confirm";
        public static string button_cancel = "button_cancel";
        public static string button_submit = "button_submit";
        public static string button_correct = "button_correct";
        public static string button_update = "button_update";
        public static string button_ignore = "button_ignore";
        /// <summary>
        /// The message_..._eform entries cover submitting, leaving, a finished submission and two
        /// error cases of a form. Each case is its own field, so a new case means a new field whose
        /// string matches its name.
        /// </summary>
        public static string message_submit_eform = "message_submit_eform";
        public static string message_leave_eform = "message_leave_eform";
        public static string message_submited_eform = "message_submited_eform";
        public static string message_submit_error_eform = "message_submit_error_eform";
        public static string message_error_eform = "message_error_eform";
        public static string photo = "photo";
        public static string creation_date = "creation_date";
        public static string barcode_edition_mode_1 = "barcode_edition_mode_1";
        public static string barcode_edition_mode_2 = "barcode_edition_mode_2";
        public static string please_connect_to_a_network = "please_connect_to_a_network";
        public static string terms_title = "terms_title";
        public static string terms_agree_check = "terms_agree_check";
        public static string message_barcode_success = "message_barcode_success";
        /// <summary>
        /// Five entries, one per input that can be left empty, from username through the
        /// new-password confirmation. They differ only in the suffix after message_login_empty_.
        /// </summary>
        public static string message_login_empty_username = "message_login_empty_username";
        public static string message_login_empty_password = "message_login_empty_password";
        public static string message_login_empty_pincode = "message_login_empty_pincode";
        public static string message_login_empty_newpass = "message_login_empty_newpass";
        public static string message_login_empty_newpassconfirm = "message_login_empty_newpassconfirm";
        public static string message_connect_internet = "message_connect_internet";
        public static string message_image_good_status = "message_image_good_status";
        public static string message_services_down = "message_services_down";
        public static string message_login_error = "message_login_error";
        public static string button_tutorial_skip = "button_tutorial_skip";
        public static string button_tutorial_finish = "button_tutorial_finish";
        public static string message_eform_empty_field = "message_eform_empty_field";
        public static string message_login_welcome = "message_login_welcome";
        public static string message_login_please_login = "message_login_please_login";
        public static string hint_login_username = "hint_login_username";
        public static string hint_login_password = "hint_login_password";
        public static string enter_username_title = "enter_username_title";
        public static string insert_sms_pass_title = "insert_sms_pass_title";
        public static string button_login = "button_login";
        public static string token_sent_via_sms = "token_sent_via_sms";
        public static string token_expiration = "token_expiration";
        public static string button_datepicker_clear = "button_datepicker_clear";
        public static string error_eform_values_between = "error_eform_values_between";
        public static string error_eform_total_values = "error_eform_total_values";
        public static string error_eform_min_values = "error_eform_min_values";
        /// <summary>
        /// The string repeats the field name letter for letter, including ptotos, and the same
        /// holds for resquest, lanscape and submited elsewhere. The string, not the name, is the
        /// value readers receive, so its exact spelling is what matters to anything reading it.
        /// </summary>
        public static string label_number_of_ptotos = "label_number_of_ptotos";
        public static string message_waiting_validations = "message_waiting_validations";
        public static string message_resquest_location = "message_resquest_location";
        public static string message_telephony_failed_exception = "message_telephony_failed_exception";
        public static string button_yes = "button_yes";
        public static string button_no = "button_no";
        public static string error_webservice_helpdesk = "error_webservice_helpdesk";
        public static string error_webservice_unauthorized_access = "error_webservice_unauthorized_access";
        public static string new_password_menu = "new_password_menu";
        public static string switch_user_menu = "switch_user_menu";
        public static string exit_app_menu = "exit_app_menu";
        public static string history_log = "history_log";
        public static string message_submit_sent_to_background = "message_submit_sent_to_background";
        public static string title_eform_list = "title_eform_list";
        public static string new_operations_pop_up_message = "new_operations_pop_up_message";
        public static string title_submission_uploadprogress = "title_submission_uploadprogress";
        public static string title_submission_zipprogress = "title_submission_zipprogress";
        public static string message_wait_for_apk_download_dialog = "message_wait_for_apk_download_dialog";
        public static string message_cancel_apk_download_dialog = "message_cancel_apk_download_dialog";
        public static string message_switchuser_dialog = "message_switchuser_dialog";
        public static string message_switchuser_pendingsync = "message_switchuser_pendingsync";
        public static string message_loading_operations = "message_loading_operations";
        public static string message_invalid_signature = "message_invalid_signature";
        public static string image_capture_tutorial_titles = "image_capture_tutorial_titles";
        public static string image_capture_tutorial_descriptions = "image_capture_tutorial_descriptions";
        public static string message_login_or = "message_login_or";
        public static string button_login_google = "button_login_google";
        public static string button_forgot_password = "button_forgot_password";
        public static string continue_button_label = "continue_button_label";
        /// <summary>
        /// Tutorial entries follow a page-and-element pattern. p1 has only a head, while p2 and p3
        /// each have a head plus e1 through e6, so adding an element to a page means adding a field
        /// with the next number and a matching string.
        /// </summary>
        public static string tutorial_p1_head = "tutorial_p1_head";
        public static string tutorial_p2_head = "tutorial_p2_head";
        public static string tutorial_p2_e1 = "tutorial_p2_e1";
        public static string tutorial_p2_e2 = "tutorial_p2_e2";
        public static string tutorial_p2_e3 = "tutorial_p2_e3";
        public static string tutorial_p2_e4 = "tutorial_p2_e4";
        public static string tutorial_p2_e5 = "tutorial_p2_e5";
        public static string tutorial_p2_e6 = "tutorial_p2_e6";
        public static string tutorial_p3_head = "tutorial_p3_head";
        public static string tutorial_p3_e1 = "tutorial_p3_e1";
        public static string tutorial_p3_e2 = "tutorial_p3_e2";
        public static string tutorial_p3_e3 = "tutorial_p3_e3";
        public static string tutorial_p3_e4 = "tutorial_p3_e4";
        public static string tutorial_p3_e5 = "tutorial_p3_e5";
        public static string tutorial_p3_e6 = "tutorial_p3_e6";
        /// <summary>
        /// Two orientation values. The second is spelled lanscape in both the name and the string.
        /// </summary>
        public static string camera_orientation_portrait = "camera_orientation_portrait";
        public static string camera_orientation_lanscape = "camera_orientation_lanscape";
        /// <summary>
        /// The password-change run goes from the screen label and three input hints through three
        /// error values to a success message. error_different_passwords and error_equal_passwords
        /// are separate values, one for each failing comparison between passwords.
        /// </summary>
        public static string label_new_password = "label_new_password";
        public static string hint_old_password = "hint_old_password";
        public static string hint_new_password = "hint_new_password";
        public static string hint_repeat_password = "hint_repeat_password";
        public static string label_change_password_confirm = "label_change_password_confirm";
        public static string error_different_passwords = "error_different_passwords";
        public static string error_equal_passwords = "error_equal_passwords";
        public static string error_changing_password = "error_changing_password";
        public static string message_password_change_success = "message_password_change_success";
        public static string performance_page_title = "performance_page_title";
        public static string training_page_title = "training_page_title";
        /// <summary>
        /// Three history status values, ok, notok and pendent, each held as its own string rather
        /// than derived from a shared prefix at runtime.
        /// </summary>
        public static string history_ok = "history_ok";
        public static string history_notok = "history_notok";
        public static string history_pendent = "history_pendent";
        public static string search_hint = "search_hint";
        public static string about_title = "about_title";
        public static string about_text = "about_text";
        public static string failed_recognition_dialog = "failed_recognition_dialog";
        public static string failed_recognition_text = "failed_recognition_text";
        /// <summary>
        /// Notification entries cover the list title, the incoming, refresh and empty-list
        /// messages, three list actions (reject, approve, undo) and two detail tabs (metadata and
        /// audit trail).
        /// </summary>
        public static string notifications_list_title = "notifications_list_title";
        public static string new_incoming_notifications_text = "new_incoming_notifications_text";
        public static string swipe_down_to_refresh_text = "swipe_down_to_refresh_text";
        public static string no_notifications_to_show_message = "no_notifications_to_show_message";
        public static string notifications_list_reject_action = "notifications_list_reject_action";
        public static string notifications_list_approve_action = "notifications_list_approve_action";
        public static string notifications_list_undo_action = "notifications_list_undo_action";
        public static string notifications_detail_metadata_tab = "notifications_detail_metadata_tab";
        public static string notifications_detail_audittrail_tab = "notifications_detail_audittrail_tab";
        public static string hurray_you_have_done_it_message_text = "hurray_you_have_done_it_message_text";
        public static string no_more_work_for_you_today_message_text = "no_more_work_for_you_today_message_text";
        public static string my_todo_title_text = "my_todo_title_text";
        public static string go_out_and_enjoy_your_time_message_text = "go_out_and_enjoy_your_time_message_text";
        /// <summary>
        /// Profile entries hold validation values for an empty field, email, country, region and
        /// phone format. Labels for the same inputs follow further down, and the label and error
        /// for one input are separate fields.
        /// </summary>
        public static string edit_profile = "edit_profile";
        public static string empty_field = "empty_field";
        public static string invalid_email = "invalid_email";
        public static string invalid_country = "invalid_country";
        public static string invalid_region = "invalid_region";
        public static string invalid_phone_format = "invalid_phone_format";
        public static string profile_data_has_errors = "profile_data_has_errors";
        public static string profile_data_saved = "profile_data_saved";
        public static string profile_data_update = "profile_data_update";
        public static string push_notifications = "push_notifications";
        /// <summary>
        /// toggle_on and toggle_off are two separate values rather than one value with a parameter.
        /// </summary>
        public static string toggle_on = "toggle_on";
        public static string toggle_off = "toggle_off";
        public static string email_label = "email_label";
        public static string name_label = "name_label";
        public static string phone_label = "phone_label";
        public static string country_label = "country_label";
        public static string region_label = "region_label";
        public static string save_changes_button_text = "save_changes_button_text";
        public static string language_label = "language_label";
        public static string source_selection = "source_selection";
        public static string login_google = "login_google";
        public static string login_google_failed = "login_google_failed";
        public static string usb_device_error = "usb_device_error";
        /// <summary>
        /// These two use mixed case in both the name and the string, unlike the lower-case entries
        /// around them. The string keeps exactly the same capitals as the name.
        /// </summary>
        public static string thisWeek_Header = "thisWeek_Header";
        public static string lastWeek_Header = "lastWeek_Header";
        /// <summary>
        /// The final three error values. A new entry can go anywhere inside the class, since no
        /// field depends on another's position or value.
        /// </summary>
        public static string error_invalid_uri = "error_invalid_uri";
        public static string error_permission_denied = "error_permission_denied";
        public static string error_expired_recovery_password = "error_expired_recovery_password";
  }

}
